using UnityEngine;

/// <summary>
/// Runs a match of the fight scene: three rounds on a round clock, each opened by RoundDialog; at
/// the first time-out AddTimeDialog offers extra time, then the scoreboard shows between rounds and
/// ResurgenceForMoneyDialog offers a refill before the next one; after the last round the winner is
/// decided on points. The player's HP at zero opens ResurgenceDialog, the enemy's ends the match by
/// KO. The scoreboard's result calls SettleBoxerAndClubInfo. Made per fight scene, not kept across
/// scene loads.
/// </summary>
public class CompetitionManager : MonoBehaviour
{
    public const int MAX_ROUND = 3;
    public const float ROUND_TIME = 60;
    //看视频或花钱加时60秒
    public const float ADD_TIME = 60;

    private static CompetitionManager _instance;

    public static CompetitionManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("CompetitionManager").AddComponent<CompetitionManager>();
            }
            return _instance;
        }
    }

    public bool IsStart { get; private set; }
    public bool IsFinish { get; private set; }
    public bool IsBlueWin { get; private set; }
    public bool IsKoFinish { get; private set; }
    /// <summary>
    /// The time-out extra has been offered (AddTimeDialog sets it); it is offered once a match.
    /// </summary>
    public bool IsFirstRunOut { get; set; }
    /// <summary>
    /// The battle is on: both boxers take commands and punches count.
    /// </summary>
    public bool IsBattle { get; private set; }
    public int CurRound { get; private set; }
    /// <summary>
    /// Seconds left on the round clock.
    /// </summary>
    public float CurTime { get; private set; }
    public CompetitionType CompetionType { get; private set; }
    public BoxerState BlueState { get; private set; }
    public BoxerState RedState { get; private set; }

    private PlayerControl _playerControl;
    private bool _isRoundRun;

    /// <summary>
    /// The match to run, player (blue) first; the battle stays off until a round starts.
    /// </summary>
    public void Bind(CompetitionType competitionType, BoxerState blueState, BoxerState redState, PlayerControl playerControl)
    {
        CompetionType = competitionType;
        BlueState = blueState;
        RedState = redState;
        _playerControl = playerControl;
        ScoreCalculManager.Instance.Reset();
        CurTime = ROUND_TIME;
        SwitchBattle(false);
    }

    public void StartCompetion()
    {
        IsStart = true;
        CurRound = 1;
        ResetTimeCount();
        BaseDialog<BattleDialog>.Instance.Show();
        StartRound();
    }

    private void StartRound()
    {
        SwitchBattle(false);
        BlueState.ToIdle();
        RedState.ToIdle();
        RoundDialog.Instance.PlayRoundAnim(() =>
        {
            _isRoundRun = true;
            SwitchBattle(true);
        });
    }

    void Update()
    {
        if (!_isRoundRun || !IsBattle)
        {
            return;
        }
        CurTime -= Time.deltaTime;
        if (CurTime <= 0)
        {
            CurTime = 0;
            _isRoundRun = false;
            SwitchBattle(false);
            RoundDialog.Instance.PlayTimeOut(OnTimeOut);
        }
    }

    private void OnTimeOut()
    {
        if (IsFirstRunOut)
        {
            CountDownOver();
            return;
        }
        Time.timeScale = 0;
        AddTimeDialog.Instance.Show();
    }

    /// <summary>
    /// Both boxers' commands (and the punches counted) on or off.
    /// </summary>
    public void SwitchBattle(bool b)
    {
        IsBattle = b;
        BlueState.GetComponent<InputCommond>().enabled = b;
        RedState.GetComponent<InputCommond>().enabled = b;
    }

    /// <summary>
    /// The player's keys on or off (off while paused).
    /// </summary>
    public void SwitchEasyTouch(bool b)
    {
        _playerControl.enabled = b;
    }

    /// <summary>
    /// Extra time on the round clock; the caller switches the battle back on.
    /// </summary>
    public void AddTimeCount()
    {
        CurTime += ADD_TIME;
        _isRoundRun = true;
    }

    public void ResetTimeCount()
    {
        CurTime = ROUND_TIME;
    }

    /// <summary>
    /// The round is over on the clock: the scoreboard between rounds, or the points decision
    /// after the last one.
    /// </summary>
    public void CountDownOver()
    {
        _isRoundRun = false;
        SwitchBattle(false);
        if (CurRound < MAX_ROUND)
        {
            ShowScoreBoard();
            return;
        }
        ScoreData blue = ScoreCalculManager.Instance.GetTotalScoreData(BlueState.BoxerCode);
        ScoreData red = ScoreCalculManager.Instance.GetTotalScoreData(RedState.BoxerCode);
        // Equal points go to the boxer with more of his HP left.
        FinishCompetition(blue.Score != red.Score ? blue.Score > red.Score
            : BlueState.CurHp / BlueState.MaxHp >= RedState.CurHp / RedState.MaxHp);
    }

    /// <summary>
    /// A boxer's HP reached zero: the player may revive, the enemy is knocked out.
    /// </summary>
    public void BoxerKnockDown(BoxerState boxerState)
    {
        SwitchBattle(false);
        if (boxerState == BlueState)
        {
            Time.timeScale = 0;
            ResurgenceDialog.Instance.Show();
            return;
        }
        KOFinishCompetition(DamageDeciderManager.Instance.CurrentAttackBoxer.CurAttackType);
        FxControlManager.Instance.PlayFx(DamageDeciderManager.FX_KO_ID, DamageDeciderManager.Instance.CurrentAttackPos);
    }

    /// <summary>
    /// Ends the match by KO of the boxer with no HP left, felled by this punch.
    /// </summary>
    public void KOFinishCompetition(AttackType attackType)
    {
        BoxerState loser = BlueState.CurHp <= 0 ? BlueState : RedState;
        IsKoFinish = true;
        loser.KO(attackType);
        FinishCompetition(loser == RedState);
    }

    private void FinishCompetition(bool isBlueWin)
    {
        IsFinish = true;
        IsBlueWin = isBlueWin;
        _isRoundRun = false;
        SwitchBattle(false);
        (isBlueWin ? BlueState : RedState).Anim.PlayWin();
        if (IsKoFinish)
        {
            RoundDialog.Instance.PlayKO(ShowScoreBoard);
        }
        else
        {
            ShowScoreBoard();
        }
    }

    private void ShowScoreBoard()
    {
        ScoreBoardDialog.Instance.PlayCameraInterlude();
        ScoreBoardDialog.Instance.PlayDialogShow();
    }

    /// <summary>
    /// The player gives up: the match ends as a loss and is settled.
    /// </summary>
    public void Surrender()
    {
        IsFinish = true;
        IsBlueWin = false;
        SwitchBattle(false);
        SettleBoxerAndClubInfo();
    }

    /// <summary>
    /// The boxers go to their corners while the scoreboard shows (between rounds).
    /// </summary>
    public void BoxerGoOffStage()
    {
        if (!IsFinish)
        {
            BlueState.Anim.PlayRest();
            RedState.Anim.PlayRest();
        }
    }

    /// <summary>
    /// Next round's numbers, behind the scoreboard: round clock, round statistics, the HP the
    /// break gives back (GameConfig.RECOVERY_HP_Player / RECOVERY_HP_COEFFICENT) and full stamina.
    /// </summary>
    public void ReloadNextRound()
    {
        CurRound++;
        ResetTimeCount();
        ScoreCalculManager.Instance.NewRound();
        BlueState.Recover(GameConfig.RECOVERY_HP_Player);
        RedState.Recover(GameConfig.RECOVERY_HP_COEFFICENT);
    }

    /// <summary>
    /// Back in the ring when the scoreboard's out clip ends: the scoreboard hidden, the HUD, then the
    /// refill offer; the next round starts when it closes.
    /// </summary>
    public void BoxerAppearOnStage()
    {
        ScoreBoardDialog.Instance.Hide();
        BlueState.Anim.PlayReadyPose();
        RedState.Anim.PlayReadyPose();
        BaseDialog<BattleDialog>.Instance.Show();
        PlayerPrefsTools.SetIsFirstRound(CurRound == 2);
        // Which free refill allowance the refill dialog spends: after round one or after round two.
        PlayerPrefs.SetInt(CurRound == 2 ? "OneTime" : "TwoTime", 1);
        PlayerPrefs.Save();
        ResurgenceForMoneyDialog.Instance.OpenReturn(() =>
        {
            // The dialog sets "One" when the refill was paid for or free; closing it refills nothing.
            if (PlayerPrefs.GetInt("One") == 1)
            {
                PlayerPrefs.SetInt("One", 0);
                BlueState.UpPlayerHp();
            }
            StartRound();
        });
    }

    /// <summary>
    /// Settles the result: club score, exp and level (SaveDataManager) and the player's win/loss
    /// records and the first-match offer.
    /// </summary>
    public void SettleBoxerAndClubInfo()
    {
        PlayerDataManager playerData = PlayerDataManager.Instance;
        // Championship wins count from the first tournament match on, once its bracket is saved.
        if (CompetionType == CompetitionType.General && !PlayerPrefsTools.OpenedFirstCompetition)
        {
            PlayerPrefsTools.SetOpenedFirstCompetition(true);
            playerData.PaddingShowFirstCompetitionVip();
        }
        SaveDataManager.Instance.CompetitionSettleClubInfo(IsBlueWin);
        if (IsBlueWin)
        {
            playerData.AddVictoryNum();
        }
    }
}
