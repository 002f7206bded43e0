using UnityEngine;

/// <summary>
/// Fight scene (3) entry. The scene sets: BoxerBluePos and BoxerRedPos (where the player and the
/// enemy stand, less than 0.4 apart so that a landing fist's 0.2 trigger reaches the other boxer's
/// 0.2 zones, e.g. z -0.15 and 0.15), CameraMain (the fight camera) and CameraBoard (the camera
/// behind the scoreboard between rounds); the scene also holds an EventSystem for PlayerControl.
/// Awake builds both boxers from the save (player blue, enemy red), gives the player PlayerControl
/// and the enemy EnemyAIControl and Player2Control, and binds the scoreboard, the HUD and
/// CompetitionManager. Start runs the tutorial before the guided first match, and starts any
/// other match at once (a tournament's scene only activates when ReadyDialog's start is clicked).
/// </summary>
public class CompetitionStartIn : MonoBehaviour
{
    private const string PATH_BOXER = "Boxers/Boxer_";
    private const int BLUE_CODE = 1;
    private const int RED_CODE = 2;

    /// <summary>
    /// 拳手位置
    /// </summary>
    public Transform BoxerBluePos;
    public Transform BoxerRedPos;
    /// <summary>
    /// 摄像机
    /// </summary>
    public Camera CameraMain;
    public Camera CameraBoard;

    private InputCommond _playerInputCommond;

    void Awake()
    {
        UIManager.Instance.HideAllDialog();
        UISounds.Instance.Build();
        SaveDataManager save = SaveDataManager.Instance;
        PlayerDataManager playerData = PlayerDataManager.Instance;
        ContentManager cm = ContentManager.Instance;

        // The player's values add up the boxer, the glove (the lease glove while one is leased)
        // and the shorts.
        JsonBoxerInfo boxerInfo = save.CurBoxerInfo;
        BoxerContent boxer = cm.FindContent<BoxerContent>(save.CurBoxerId, cm.DicBoxerContents);
        GloveContent glove = UtilsTools.FindGloveContent(playerData.EquipLeaseGlove ? GameConfig.LEASE_GLOVE_ID : boxerInfo.GloveId);
        // A lease is spent as its glove is put on.
        if (playerData.EquipLeaseGlove)
            playerData.DoneLeaseBeUsed();
        ShortContent shorts = cm.FindContent<ShortContent>(boxerInfo.ShortId, cm.DicShortsContents);
        BoxerState blue = BuildBoxer(BLUE_CODE, save.CurBoxerId, BoxerBluePos,
            boxer.Vitality + glove.Vitality + shorts.Vitality,
            boxer.Stamina + glove.Stamina + shorts.Stamina,
            boxer.Strength + glove.Strength + shorts.Strength);
        BoxerState red = BuildBoxer(RED_CODE, save.CurEnemyBoxerId, BoxerRedPos, save.EnemyVit, save.EnemySta, save.EnemyStr);

        _playerInputCommond = blue.GetComponent<InputCommond>();
        PlayerControl playerControl = blue.gameObject.AddComponent<PlayerControl>();
        // A second player may box along with the AI on the enemy's keys (U I O P J K L).
        red.gameObject.AddComponent<Player2Control>();
        EnemyAIControl enemyAIControl = red.gameObject.AddComponent<EnemyAIControl>();
        enemyAIControl.Init(_playerInputCommond);
        enemyAIControl.SetAiDifficultyConfig(UtilsTools.FindEnemyAiContent(save.CurEnemyAiConfigId));

        string blueName = LanguageManager.Instance.CurLanguageType == LanguageType.Chinese ? save.CurBoxerCnName : save.CurBoxerName;
        string redFlag = UtilsTools.FindClubContent(save.CurEnemyClubInfo.ClubId).LogoIconPath;
        ScoreBoardDialog.Instance.BindBoxerState(blueName, save.CurClubLogoIconPath, blue, save.CurEnemyName, redFlag, red);
        ScoreBoardDialog.Instance.BindScoreBoardCamera(CameraScoreBoard.Build(CameraBoard.gameObject, CameraMain));
        BattleDialog.Instance.BindBoxerState(blueName, blue, save.CurEnemyName, red);
        // Practice is the match with no money cost.
        CompetitionManager.Instance.Bind(playerData.CompetitionCostMoney > 0 ? CompetitionType.General : CompetitionType.Practice,
            blue, red, playerControl);
    }

    void Start()
    {
        if (PlayerDataManager.Instance.IsGuideCompetition)
        {
            // The tutorial takes the player's commands while the battle is still off.
            _playerInputCommond.enabled = true;
            GuideDialog.Instance.BindInputCommond(_playerInputCommond);
            GuideDialog.Instance.StartGuideRightCross();
        }
        else
        {
            CompetitionManager.Instance.StartCompetion();
        }
    }

    private BoxerState BuildBoxer(int boxerCode, int boxerId, Transform pos, int vitality, int stamina, int strength)
    {
        GameObject boxer = Instantiate(Resources.Load<GameObject>(PATH_BOXER + boxerId));
        boxer.transform.position = pos.position;
        BoxerState state = boxer.AddComponent<BoxerState>();
        state.Init(boxerCode, vitality, stamina, strength);
        boxer.AddComponent<InputCommond>();
        return state;
    }
}
