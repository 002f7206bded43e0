/*
 * Drives the fight HUD from two BoxerState objects, indexed 0 for the player and 1 for the enemy
 * across every array here. BindBoxerState must come before Show, since AfterShow reads the names
 * and Update reads the states. Once shown, Update runs each UITimerManager tick to redraw bars and
 * numbers. The pause button stops input and scaled time and hands control to PauseDialog.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fight HUD: each boxer's name, HP (bar and value) and stamina bar, the round, the round
/// clock and the pause button.
/// </summary>
public class BattleDialog : BaseDialog<BattleDialog>
{
    /// <summary>
    /// Node prefixes under the panel, in the same 0/1 order as the arrays below.
    /// </summary>
    private static readonly string[] SIDE_PATHS = { "PlayerInfo/", "EnemyInfo/" };

    private Text[] _txtNames = new Text[2];
    private Text[] _txtHps = new Text[2];
    private Image[] _imgHps = new Image[2];
    private Image[] _imgStaminas = new Image[2];
    private Text _txtRound;
    private Text _txtTime;
    private Button _btnPause;

    private string[] _names = new string[2];
    private BoxerState[] _states = new BoxerState[2];

    public override void Init()
    {
        base.Init();
        for (int i = 0; i < 2; i++)
        {
            _txtNames[i] = PanelTran.Find(SIDE_PATHS[i] + "Txt_Name").GetComponent<Text>();
            _txtHps[i] = PanelTran.Find(SIDE_PATHS[i] + "Txt_Hp").GetComponent<Text>();
            _imgHps[i] = PanelTran.Find(SIDE_PATHS[i] + "Img_Hp").GetComponent<Image>();
            _imgStaminas[i] = PanelTran.Find(SIDE_PATHS[i] + "Img_Stamina").GetComponent<Image>();
        }
        _txtRound = PanelTran.Find("Txt_Round").GetComponent<Text>();
        _txtTime = PanelTran.Find("Txt_Time").GetComponent<Text>();
        _btnPause = PanelTran.Find("Btn_Pause").GetComponent<Button>();
        _btnPause.onClick.AddListener(OnBtnPauseClick);
    }

    /// <summary>
    /// The boxers the HUD follows, player (blue) first.
    /// </summary>
    public void BindBoxerState(string blueName, BoxerState blueState, string redName, BoxerState redState)
    {
        _names[0] = blueName;
        _names[1] = redName;
        _states[0] = blueState;
        _states[1] = redState;
    }

    /// <summary>
    /// Names are set once per show; they do not change during a fight.
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        for (int i = 0; i < 2; i++)
        {
            _txtNames[i].text = _names[i];
        }
        // Drawing once here fills the HUD before the first timer tick, so the bars do not start
        // out stale.
        Update();
        UITimerManager.Instance.UpdateDelegateEvent += Update;
    }

    /// <summary>
    /// Removes the Update that AfterShow added, so a hidden HUD stops reading the boxer states.
    /// </summary>
    public override void AfterHide()
    {
        base.AfterHide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
    }

    public override void Update()
    {
        base.Update();
        for (int i = 0; i < 2; i++)
        {
            // Fill is the plain ratio of current to max, e.g. 30 of 120 HP gives 0.25.
            _imgHps[i].fillAmount = _states[i].CurHp / _states[i].MaxHp;
            // Both values are rounded up, so a fraction such as 0.4 HP left shows as 1 rather than
            // 0.
            _txtHps[i].text = Mathf.CeilToInt(_states[i].CurHp) + "/" + Mathf.CeilToInt(_states[i].MaxHp);
            _imgStaminas[i].fillAmount = _states[i].CurStamina / _states[i].MaxStamina;
        }
        // The localized round label, then a space, then the round number.
        _txtRound.text = LanguageManager.Instance.GetValue(1008010) + " " + CompetitionManager.Instance.CurRound;
        _txtTime.text = Mathf.CeilToInt(CompetitionManager.Instance.CurTime).ToString();
    }

    /// <summary>
    /// Stops the keys and the game time and opens the pause menu; its close button resumes both.
    /// </summary>
    private void OnBtnPauseClick()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        CompetitionManager.Instance.SwitchEasyTouch(false);
        // With scaled time at zero, anything driven by scaled time freezes until the scale is
        // restored.
        Time.timeScale = 0;
        BaseDialog<PauseDialog>.Instance.Show();
    }
}
