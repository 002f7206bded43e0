/*
 * Runs the main-menu screen. Init looks up UI elements by fixed child paths under PanelTran,
 * builds the play sub-dialog and the three equipment sub-dialogs (boxer, glove, short), binds one
 * shared MainMenuBoxerInfo to the equipment sub-dialogs, routes every registered button to
 * OnBtnClick, and ties end-of-clip callbacks to the panel Animation. AfterShow subscribes to
 * money, energy, evaluation-award and per-frame update events, and AfterHide removes the same
 * handlers, so the two calls must stay paired. Moving between the play view and the shop view goes
 * through PlayShopIn and PlayShopOut, which block sub-dialog input through a CanvasGroup until the
 * clip-end callback releases it. PlayerPrefs integer flags carry one-shot requests (open store,
 * continue, club gift) and analytics markers, and these are reset to 0 and saved right after they
 * are acted on.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MainMenuDialog : BaseDialog<MainMenuDialog> {
    /// <summary>
    /// Only Boxer, Glove and Short have a case in ActiveSubDialogImg, so passing Play leaves all
    /// three tab buttons in their normal look.
    /// </summary>
    public enum SubDialogType {
        Play,
        Glove,
        Short,
        Boxer
    }
    #region Btn
    /// <summary>
    /// Resolved in Init from fixed paths under PanelTran. Each registered button passes itself to
    /// OnBtnClick, which tells the buttons apart by reference.
    /// </summary>
    private Button _btnBack;
    private Button _btnAddMoney;
    private Button _btnAddEnergy;
    private Button _btnBoxerMenu;
    private Button _btnGloveMenu;
    private Button _btnShortMenu;
    private Button _btnSetting;
    private Button _freeGold;
    private Button _BtnClockIn;
    private Button _btnOpenShoppingInfoMenu;
    private Button _btnOpenRecarge;
    private Button _btnVideo;
    #endregion

    #region Obj
    public GameObject Current_signedButton;//当前签到按钮
    public GameObject Current_objHaveSigned;//已经签到图片
    #endregion

    #region Text
    private Text _txtMoney;
    private Text _txtEnergy;
    private Text _txtEnergyRecoveryTime;
    private Text _textFreeMoney;
    #endregion

    #region Image
    private Image _imgClubIcon;
    private Image _imgClubColor;

    private Text _txtClubRank;
    private Text _txtClubScore;
    private Text _txtClubLv;
    private Image _imgClubExpBar;
    private Button _btnOpenClubInfo;

    /// <summary>
    /// Normal and active images are paired per tab. ActiveSubDialogImg keeps at most one active
    /// image shown and shows the normal image on the rest.
    /// </summary>
    private GameObject _goGloveMenuNormal;
    private GameObject _goShortMenuNormal;
    private GameObject _goBoxerMenuNormal;

    private GameObject _goGloveMenuActive;
    private GameObject _goShortMenuActive;
    private GameObject _goBoxerMenuActive;

    private GameObject _BntClockNormal;
    private GameObject _BntClockActivr;
    private Animation _anim;
    #endregion

    /// <summary>
    /// One instance shared by the boxer, glove and short sub-dialogs, so they all write to the same
    /// info panel.
    /// </summary>
    private MainMenuBoxerInfo _mainMenuBoxerInfo;
    /// <summary>
    /// The three fields after this one are bound to the same InfoSubDialog object, so showing one
    /// of them always goes with explicit Hide calls on the other two.
    /// </summary>
    public MainMenuPlaySubDialog _playSubDialog;
    private MainMenuBoxerSubDialog _boxerSubDialog;
    private MainMenuGloveSubDialog _gloveSubDialog;
    private MainMenuShortSubDialog _shortSubDialog;
    /// <summary>
    /// Its blocksRaycasts flag is toggled by SetSubDialogBlockingVisble to hold off clicks while
    /// the panel's in, shop-in and shop-out clips play.
    /// </summary>
    private CanvasGroup _canvasGroupSubDialogBlocking;

    /// <summary>
    /// Set only through BindCamera and null until then. The Show* camera methods check for null,
    /// but PlayShopIn, PlayShopOut and the loading-tip methods use _cameraMaineMenu directly.
    /// </summary>
    private MainMenuCamera _cameraMaineMenu;
    private Camera _cameraReady;

    private AnimationEventLoader _animEventLoader;

    //动画名字
    private string ANIM_NAME_MAIN_IN = "UI_MainMenu_In";
    /// <summary>
    /// These names must match clips on the panel Animation, because Init fetches the clips with
    /// GetClip by name to attach the end callbacks.
    /// </summary>
    private string ANIM_NAME_SHOP_IN = "UI_MainMenu_Shop_In";
    private string ANIM_NAME_SHOP_OUT = "UI_MainMenu_Shop_Out";
    private string ANIM_NAME_LOADING_BOXER = "UI_MainMenuLoadingBoxer";

    /// <summary>
    /// Update counts _intervalExitTime only while this is false, and sets it back to true once
    /// GameConfig.EscapeInterval seconds have passed.
    /// </summary>
    private bool _isFirstExit = true;

    /// <summary>
    /// Channels are 0–255 values divided by 255 because Color takes floats in 0–1. ShowClubInfo
    /// uses this tint at max club level and _colorClubExpBar otherwise.
    /// </summary>
    private Color _colorMaxClubLvBar = new Color(240.0f / 255, 113.0f / 255, 45.0f / 255, 255.0f / 255);
    private Color _colorClubExpBar = new Color(1, 1, 1, 1);
    private MainMenuStartIn _mainMenuStartIn;

    private Animation _animLoadingBoxerTips;//加载拳手提示动画
    private Transform _posLoadingBoxerTipsMain;
    private Transform _posLoadingBoxerTipsShop;
    /// <summary>
    /// Remembers a pending loading tip, because the in and shop-in transitions hide the tip and
    /// their end callbacks show it again only when this is true.
    /// </summary>
    private bool isShowLoadingBoxerTips;

    private GameObject _supPakage;
    private Button _btnSup;
    private Image _exclamationMoney;
    private Image _exclamationEnergy;

    /// <summary>
    /// Any path that no longer exists makes Transform.Find return null, and the chained
    /// GetComponent or gameObject access then throws, so prefab renames must be mirrored here.
    /// </summary>
    public override void Init() {
        base.Init();

        _VIPIcon = PanelTran.Find("Top/VIPIcon").gameObject;
        _btnBack = PanelTran.Find("Top/BtnBack").GetComponent<Button>();
        _btnAddMoney = PanelTran.Find("Top/MoneyInfo/BtnAddMoney").GetComponent<Button>();
        _btnAddEnergy = PanelTran.Find("Top/EnergyInfo/BtnAddEnergy").GetComponent<Button>();
        _BtnClockIn = PanelTran.Find("Top/BtnClockIn").GetComponent<Button>();
        // Hidden from the start. Its click branch in OnBtnClick only plays a sound.
        _BtnClockIn.gameObject.SetActive(false);
        _btnBoxerMenu = PanelTran.Find("InfoSubDialog/BtnBoxer").GetComponent<Button>();
        _btnGloveMenu = PanelTran.Find("InfoSubDialog/BtnGloves").GetComponent<Button>();
        _btnShortMenu = PanelTran.Find("InfoSubDialog/BtnShort").GetComponent<Button>();
        _btnSetting = PanelTran.Find("Top/BtnSetting").GetComponent<Button>();


        _BtnVipShow = PanelTran.Find("Top/VipShow").GetComponent<Button>();
        ZombieShow = PanelTran.Find("Top/ZombieShow").GetComponent<Button>();

        _txtMoney = PanelTran.Find("Top/MoneyInfo/TxtMoney").GetComponent<Text>();
        _txtEnergy = PanelTran.Find("Top/EnergyInfo/TxtEnergyCount").GetComponent<Text>();
        _txtEnergyRecoveryTime = PanelTran.Find("Top/EnergyInfo/TxtRecoveryTime").GetComponent<Text>();
        _btnOpenShoppingInfoMenu = PanelTran.Find("BattleSubDialog/BtnStore").GetComponent<Button>();

        _btnVideo = PanelTran.Find("Top/BtnVideo").GetComponent<Button>();
        _textFreeMoney = PanelTran.Find("Top/BtnVideo/TxtBtn").GetComponent<Text>();

        _supPakage = PanelTran.Find("Top/Supakage").gameObject;
        _btnSup = PanelTran.Find("Top/Supakage/BtnSup").GetComponent<Button>();

        _exclamationMoney = PanelTran.Find("Top/ExclamationMoney").GetComponent<Image>();
        _exclamationEnergy = PanelTran.Find("Top/ExclamationEnergy").GetComponent<Image>();
        //BoxerSubDialog打开的右边三个按钮和动画
        _goBoxerMenuActive = PanelTran.Find("InfoSubDialog/BtnBoxer/ImgActive").gameObject;
        _goGloveMenuActive = PanelTran.Find("InfoSubDialog/BtnGloves/ImgActive").gameObject;
        _goShortMenuActive = PanelTran.Find("InfoSubDialog/BtnShort/ImgActive").gameObject;

        _goBoxerMenuNormal = PanelTran.Find("InfoSubDialog/BtnBoxer/ImgNormal").gameObject;
        _goGloveMenuNormal = PanelTran.Find("InfoSubDialog/BtnGloves/ImgNormal").gameObject;
        _goShortMenuNormal = PanelTran.Find("InfoSubDialog/BtnShort/ImgNormal").gameObject;



        _BntClockNormal = PanelTran.Find("Top/BtnClockIn/ImgNormal").gameObject;
        _BntClockActivr = PanelTran.Find("Top/BtnClockIn/ImgActive").gameObject;

        _canvasGroupSubDialogBlocking = PanelTran.Find("SubDialogBlocking").GetComponent<CanvasGroup>();

        _fiveStarWind = PanelTran.Find("FiveStarWind").gameObject;
        _btnFiveStarWind = PanelTran.Find("FiveStarWind/BtnFiveStar").GetComponent<Button>();
        _btnCloseFiveStarWind = PanelTran.Find("FiveStarWind/BtnClose").GetComponent<Button>();
        _txtFiveStarAward = PanelTran.Find("FiveStarWind/BtnFiveStar/TxtAward").GetComponent<Text>();

        //加载拳手提示
        _posLoadingBoxerTipsMain = PanelTran.Find("BattleSubDialog/LoadingBoxerPos01");
        _posLoadingBoxerTipsShop = PanelTran.Find("InfoSubDialog/LoadingBoxerPos02");
        _animLoadingBoxerTips = PanelTran.Find("LoadingResourceTips").GetComponent<Animation>();

        //俱乐部信息
        _imgClubIcon = PanelTran.Find("Top/ClubInfo/IconClubFlag/ClubLogo").GetComponent<Image>();
        _imgClubColor = PanelTran.Find("Top/ClubInfo/IconClubFlag").GetComponent<Image>();
        _txtClubRank = PanelTran.Find("Top/ClubInfo/TxtRank").GetComponent<Text>();
        _txtClubScore = PanelTran.Find("Top/ClubInfo/TxtRank/Rank").GetComponent<Text>();
        _txtClubLv = PanelTran.Find("Top/ClubInfo/LevelBar/Level/TxtLevel").GetComponent<Text>();
        _imgClubExpBar = PanelTran.Find("Top/ClubInfo/LevelBar/Bar").GetComponent<Image>();
        _btnOpenClubInfo = PanelTran.Find("Top/ClubInfo/BtnOpenClubInfo").GetComponent<Button>();

        _VipShow = PanelTran.Find("Top/VipShow").gameObject;

        _anim = PanelTran.GetComponent<Animation>();

        // The three equipment sub-dialogs bind to the same InfoSubDialog root, while the play
        // sub-dialog gets BattleSubDialog.
        _mainMenuBoxerInfo = new MainMenuBoxerInfo(PanelTran.Find("InfoSubDialog/MainMenuBoxerInfo").gameObject);
        _playSubDialog = new MainMenuPlaySubDialog();
        _playSubDialog.BindSubDialog(PanelTran.Find("BattleSubDialog").gameObject);
        _boxerSubDialog = new MainMenuBoxerSubDialog();
        _boxerSubDialog.BindSubDialog(PanelTran.Find("InfoSubDialog").gameObject);
        _gloveSubDialog = new MainMenuGloveSubDialog();
        _gloveSubDialog.BindSubDialog(PanelTran.Find("InfoSubDialog").gameObject);
        _shortSubDialog = new MainMenuShortSubDialog();
        _shortSubDialog.BindSubDialog(PanelTran.Find("InfoSubDialog").gameObject);

        //SubDialog绑定
        _boxerSubDialog.BindMainMenuPropertyInfo(_mainMenuBoxerInfo);
        // All three equipment sub-dialogs receive the same MainMenuBoxerInfo created above.
        _gloveSubDialog.BindMainMenuPropertyInfo(_mainMenuBoxerInfo);
        _shortSubDialog.BindMainMenuPropertyInfo(_mainMenuBoxerInfo);

        //按钮事件
        _btnAddEnergy.onClick.AddListener(delegate { OnBtnClick(_btnAddEnergy); });
        // Each delegate captures its own button field, so OnBtnClick gets the exact Button
        // instance to compare against.
        _btnAddMoney.onClick.AddListener(delegate { OnBtnClick(_btnAddMoney); });
        _BtnClockIn.onClick.AddListener(delegate { OnBtnClick(_BtnClockIn); });
        _btnOpenShoppingInfoMenu.onClick.AddListener(delegate { OnBtnClick(_btnOpenShoppingInfoMenu); });
        _btnVideo.onClick.AddListener(delegate { OnBtnClick(_btnVideo); });

        _btnBack.onClick.AddListener(delegate { OnBtnClick(_btnBack); });
        _btnBoxerMenu.onClick.AddListener(delegate { OnBtnClick(_btnBoxerMenu); });
        _btnGloveMenu.onClick.AddListener(delegate { OnBtnClick(_btnGloveMenu); });
        _btnSetting.onClick.AddListener(delegate { OnBtnClick(_btnSetting); });
        _btnShortMenu.onClick.AddListener(delegate { OnBtnClick(_btnShortMenu); });
        _btnOpenClubInfo.onClick.AddListener(delegate { OnBtnClick(_btnOpenClubInfo); });
        _btnFiveStarWind.onClick.AddListener(delegate { OnBtnClick(_btnFiveStarWind); });
        _btnCloseFiveStarWind.onClick.AddListener(delegate { OnBtnClick(_btnCloseFiveStarWind); });
        _BtnVipShow.onClick.AddListener(delegate { OnBtnClick(_BtnVipShow); });
        ZombieShow.onClick.AddListener(delegate { OnBtnClick(ZombieShow); });

        _btnSup.onClick.AddListener(delegate { OnBtnClick(_btnSup); });

        //动画事件绑定
        _animEventLoader = AnimationEventLoader.BuildBind(_anim, true);
        // Each callback is attached to the clip fetched by name. These callbacks are the only
        // place the input blocking set at the start of a transition is released.
        _animEventLoader.AddEvent(_anim.GetClip(ANIM_NAME_MAIN_IN), 1, OnPlayDialogInEnd);
        _animEventLoader.AddEvent(_anim.GetClip(ANIM_NAME_SHOP_IN), 1, OnPlayShopInEnd);
        _animEventLoader.AddEvent(_anim.GetClip(ANIM_NAME_SHOP_OUT), 1, OnPlayShopOutEnd);

        //页面统计
        if (PlayerPrefs.GetInt("main_enter") == 1)
        {
            // Fires once per setting of the main_enter flag: the flag is cleared and saved right
            // after tracking.
            AlneNorAdManager.Instance.TrackEvent("2oh7op");
            PlayerPrefs.SetInt("main_enter", 0);
            PlayerPrefs.Save();
        }

        //自定义统计事件
        if (SaveDataManager.Instance.TotalCompetitionCount == 0 && PlayerPrefs.GetInt("one_round") == 1)
        {
            // Requires both a zero competition count and the one_round flag. Clearing the flag
            // keeps it from firing again on the next Init.
            AlneNorAdManager.Instance.TrackEvent("hvbpxz");
            PlayerPrefs.SetInt("one_round", 0);
            PlayerPrefs.Save();
        }

        // An else-if chain over club-score brackets: ≤99, 100–299, 300–599, 600–699, 700–799,
        // 800–999, 1000–1199, 1200–1499, 1500–1999 and ≥2000, each with its own flag. At most one
        // branch runs. For example, score 650 reaches only the fourth branch and fires only if
        // four_score is 1. Because the ranges do not overlap, a cleared flag for the current
        // bracket means nothing fires.
        if (SaveDataManager.Instance.CurClubScore <= 99 && PlayerPrefs.GetInt("one_score") == 1)
        {
            AlneNorAdManager.Instance.TrackEvent("6vc293");
            PlayerPrefs.SetInt("one_score", 0);
            PlayerPrefs.Save();
        }
        else if (99 < SaveDataManager.Instance.CurClubScore && SaveDataManager.Instance.CurClubScore < 300 && PlayerPrefs.GetInt("two_score") == 1)
        {
            AlneNorAdManager.Instance.TrackEvent("34fvbq");
            PlayerPrefs.SetInt("two_score", 0);
            PlayerPrefs.Save();
        }
        else if (SaveDataManager.Instance.CurClubScore >= 300 && SaveDataManager.Instance.CurClubScore < 600 && PlayerPrefs.GetInt("three_score") == 1)
        {
            AlneNorAdManager.Instance.TrackEvent("ik3kfr");
            PlayerPrefs.SetInt("three_score", 0);
            PlayerPrefs.Save();
        }
        else if (SaveDataManager.Instance.CurClubScore >= 600 && SaveDataManager.Instance.CurClubScore < 700 && PlayerPrefs.GetInt("four_score") == 1)
        {
            AlneNorAdManager.Instance.TrackEvent("ru3tfp");
            PlayerPrefs.SetInt("four_score", 0);
            PlayerPrefs.Save();
        }
        else if (SaveDataManager.Instance.CurClubScore >= 700 && SaveDataManager.Instance.CurClubScore < 800 && PlayerPrefs.GetInt("five_score") == 1)
        {
            AlneNorAdManager.Instance.TrackEvent("j37hdg");
            PlayerPrefs.SetInt("five_score", 0);
            PlayerPrefs.Save();
        }
        else if (SaveDataManager.Instance.CurClubScore >= 800 && SaveDataManager.Instance.CurClubScore < 1000 && PlayerPrefs.GetInt("six_score") == 1)
        {
            AlneNorAdManager.Instance.TrackEvent("3y4mlc");
            PlayerPrefs.SetInt("six_score", 0);
            PlayerPrefs.Save();
        }
        else if (SaveDataManager.Instance.CurClubScore >= 1000 && SaveDataManager.Instance.CurClubScore < 1200 && PlayerPrefs.GetInt("seven_score") == 1)
        {
            AlneNorAdManager.Instance.TrackEvent("62tngd");
            PlayerPrefs.SetInt("seven_score", 0);
            PlayerPrefs.Save();
        }
        else if (SaveDataManager.Instance.CurClubScore >= 1200 && SaveDataManager.Instance.CurClubScore < 1500 && PlayerPrefs.GetInt("eight_score") == 1)
        {
            AlneNorAdManager.Instance.TrackEvent("lwwhni");
            PlayerPrefs.SetInt("eight_score", 0);
            PlayerPrefs.Save();
        }
        else if (SaveDataManager.Instance.CurClubScore >= 1500 && SaveDataManager.Instance.CurClubScore < 2000 && PlayerPrefs.GetInt("nine_score") == 1)
        {
            AlneNorAdManager.Instance.TrackEvent("1plj11");
            PlayerPrefs.SetInt("nine_score", 0);
            PlayerPrefs.Save();
        }
        else if (SaveDataManager.Instance.CurClubScore >= 2000 && PlayerPrefs.GetInt("ten_score") == 1)
        {
            AlneNorAdManager.Instance.TrackEvent("vg6eo0");
            PlayerPrefs.SetInt("ten_score", 0);
            PlayerPrefs.Save();
        }

    }

    /// <summary>
    /// Called on every show. It bumps the PlayerPrefsTools counters, refreshes camera, money,
    /// energy and club display, starts the intro clip, shows the play sub-dialog, subscribes
    /// handlers, and then handles the pending PlayerPrefs requests.
    /// </summary>
    public override void AfterShow() {
        base.AfterShow();
        Debug.Log(PlayerPrefsTools.SurNum);
        // SurNum and MainNum grow by one per show. Surprise later needs MainNum above 2, and the
        // club-gift path checks SurNum == 2.
        PlayerPrefsTools.SetSurNum(PlayerPrefsTools.SurNum + 1);
        PlayerPrefsTools.SetMainNum(PlayerPrefsTools.MainNum + 1);

        // Writes back one less than ImposeNum through SetSurImpose. Surprise only shows its dialog
        // while ImposeNum is positive.
        PlayerPrefsTools.SetSurImpose(PlayerPrefsTools.ImposeNum - 1);


        ShowVip();
        ShowZombie();

        IsNeedCheckPayResult();
        

        // Energy recovery runs only while the menu is shown. AfterHide calls
        // CloseEnergyRecoveryLogic.
        PlayerDataManager.Instance.OpenEnergyRecoveryLogic();
        _animLoadingBoxerTips.gameObject.SetActive(false);

        ShowCameraMainMenu();

        ShowMoney();
        ShowEnery();
        ShowClubInfo();

        PlayDialogIn();

        _playSubDialog.Show();

        _textFreeMoney.text = LanguageManager.Instance.GetValue(1001040);
        _fiveStarWind.SetActive(false);

        // Each AfterShow adds one handler per event, so AfterHide has to run before the next
        // AfterShow or handlers would be added twice.
        BaseDialog<EvaluationDialog>.Instance.OnGetEvaluationAwardEvent += CheckToShowFiveStarWind;
        SaveDataManager.Instance.OnMoneyRefreshEvent += ShowMoney;
        SaveDataManager.Instance.OnEneryRefreshEvent += ShowEnery;
        // This dialog's Update is driven by UITimerManager's UpdateDelegateEvent, so it ticks only
        // between AfterShow and AfterHide.
        UITimerManager.Instance.UpdateDelegateEvent += Update;

        // Runs after the play sub-dialog's Show, so OpenShop reads the play sub-dialog's
        // visibility after it was shown when deciding whether to play the shop-in transition.
        if (PlayerPrefs.GetInt("GOSTORE") == 1)
        {
            OpenShop();
            PlayerPrefs.SetInt("GOSTORE", 0);
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetInt("Continue") == 1)
        {
            // OpenGame schedules OpenCompetition 0.3 s later, so the competition opens after
            // AfterShow has finished.
            OpenGame();
            PlayerPrefs.SetInt("Continue", 0);
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.GetInt("CLUBGIFT") == 1)
        {
            // The integer Random.Range excludes its upper bound, giving 0–99, so num < 35 is a 35
            // in 100 chance. Otherwise Surprise is scheduled only when SurNum is exactly 2. Both
            // paths also need SurpriseNum above 0, and the flag is cleared either way.
            int num = UnityEngine.Random.Range(0, 100);
            if (num < 35)
            {
                if (PlayerPrefsTools.SurpriseNum > 0)
                {
                    UITimerManager.Instance.AddDelayInvoke(0.4f, Surprise);
                }                 
                Debug.Log(111);
            }
            else
            {
                if (PlayerPrefsTools.SurNum == 2 && PlayerPrefsTools.SurpriseNum > 0)
                {
                    Debug.Log(PlayerPrefs.GetInt("GetSur"));
                    UITimerManager.Instance.AddDelayInvoke(0.4f, Surprise);
                }                    
            }
            PlayerPrefs.SetInt("CLUBGIFT", 0);
            PlayerPrefs.Save();
        }
        AlneNorAdManager.Instance.TrackEvent("5kvwdk");

        // Exact equality on InsShowNum: RemovedDa resets it to 0, so this can trigger again only
        // after the count climbs back to 5.
        if (PlayerPrefsTools.InsShowNum == 5 && PlayerPrefsTools.RmovedNum > 0 && PlayerPrefs.GetInt("PauseLogo") == 0)
        {
            UITimerManager.Instance.AddDelayInvoke(0.4f, RemovedDa);
        }        
    }
    /// <summary>
    /// Delayed 0.4 s from AfterShow. It resets InsShowNum so the == 5 check in AfterShow stops
    /// matching.
    /// </summary>
    public void RemovedDa()
    {
        BaseDialog<RemoveAdDialog>.Instance.Show(true);
        PlayerPrefsTools.SetInsShowNum(0);
    }

    /// <summary>
    /// Does nothing while IsCompGuideToMain is 1. Otherwise the bonus dialog needs a positive
    /// ImposeNum and MainNum above 2, a count that AfterShow raises by one per show.
    /// </summary>
    public void Surprise()
    {
        if (PlayerPrefs.GetInt("IsCompGuideToMain") == 1)
        {
            Debug.Log("新手模式");
        }
        else
        {
            if (PlayerPrefsTools.ImposeNum > 0 && PlayerPrefsTools.MainNum > 2)
            {
                BaseDialog<SurprisedBonusDialog>.Instance.Show(true);
            }
        }
    }


    /// <summary>
    /// Mirrors AfterShow: hides all four sub-dialogs, removes the same four handlers, and stops
    /// energy recovery.
    /// </summary>
    public override void AfterHide() {
        base.AfterHide();
        _playSubDialog.Hide();
        _gloveSubDialog.Hide();
        _shortSubDialog.Hide();
        _boxerSubDialog.Hide();

        SaveDataManager.Instance.OnMoneyRefreshEvent -= ShowMoney;
        SaveDataManager.Instance.OnEneryRefreshEvent -= ShowEnery;

        PlayerDataManager.Instance.CloseEnergyRecoveryLogic();

        UITimerManager.Instance.UpdateDelegateEvent -= Update;

        BaseDialog<EvaluationDialog>.Instance.OnGetEvaluationAwardEvent -= CheckToShowFiveStarWind;
    }




    /// <summary>
    /// Runs per frame through UITimerManager. The energy timer text, the super-package visibility,
    /// the warning icons and the free-gold button state are all recomputed here rather than on
    /// events.
    /// </summary>
    public override void Update() {
        base.Update();
        ShowRecoveryEnergyTime();
        // SupPackeBuy is only read here, so once it is 1 the package object is hidden on every
        // frame.
        if (PlayerPrefs.GetInt("SupPackeBuy") == 1)
        {
            _supPakage.SetActive(false);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AlneNorAdManager.Instance.ShowExit();
        }
        if (!_isFirstExit)
        {
            _intervalExitTime += Time.deltaTime;
            if (_intervalExitTime > GameConfig.EscapeInterval)
            {
                _isFirstExit = true;
                _intervalExitTime = 0;
            }
        }

        // The warning mark shows when a video reward count is positive and the balance is below 1.
        // For example, Money 0 with MoneyVideoNum 2 shows it, and Money 5 hides it.
        if( PlayerPrefsTools.MoneyVideoNum > 0 && SaveDataManager.Instance.Money < 1)
        {
            _exclamationMoney.gameObject.SetActive(true);
        }
        else
        {
            _exclamationMoney.gameObject.SetActive(false);
        }

        if(PlayerPrefsTools.EngryVideoNum > 0 && SaveDataManager.Instance.Energy < 1)
        {
            _exclamationEnergy.gameObject.SetActive(true);
        }
        else
        {
            _exclamationEnergy.gameObject.SetActive(false);
        }
        IsShowFreeBtn();
    }

    /// <summary>
    /// The free-gold video button is clickable only when all three hold: free gold is available, a
    /// video is ready for PAGE_DOUBLE, and the cooldown has reached 0.
    /// </summary>
    private void IsShowFreeBtn()
    {
        if (PlayerDataManager.Instance.CheckhaveFreeGold() && AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_DOUBLE) && CurCoolSecond <= 0)
        {
            _btnVideo.interactable = true;

        }
        else
        {
            _btnVideo.interactable = false;
        }
    }

    /// <summary>
    /// Seconds since the LastFreeGoldDay stamp. When the key was never written, PlayerPrefs.GetInt
    /// returns 0, so the result is close to the full current timestamp and the cooldown reads as
    /// finished.
    /// </summary>
    public int CoolTime()
    {
        return GetTimeNowTimeStamp() - PlayerPrefs.GetInt("LastFreeGoldDay");
    }

    public int CurCoolSecond
    {
        get
        {
            // Clamped to [0, FreeGoldTimeInterval]. For example, with an interval of 300 and a
            // stamp 100 s old, 300 − 100 = 200 s remain. Anything 300 s or older gives 0. A stamp
            // in the future makes CoolTime negative, and the clamp caps the result at 300.
            return Mathf.Clamp(PlayerDataManager.FreeGoldTimeInterval - CoolTime(), 0, PlayerDataManager.FreeGoldTimeInterval);
        }
    }


    /// <summary>
    /// new DateTime(1970,1,1) has Unspecified kind, which ToLocalTime treats as UTC. Subtracting
    /// that local epoch from a local time gives seconds since the Unix epoch, truncated to int by
    /// the cast.
    /// </summary>
    public static int ConvertDateTimeToTimeStamp(System.DateTime time)
    {
        System.DateTime dtStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        return (int)(time - dtStart).TotalSeconds;
    }
    public static int GetTimeNowTimeStamp()
    {
        return ConvertDateTimeToTimeStamp(System.DateTime.Now);
    }


    /// <summary>
    /// 显示俱乐部信息
    /// </summary>
    public void ShowClubInfo()
    {
        _txtClubRank.text = LanguageManager.Instance.GetValue(1009014);
        _txtClubLv.text = SaveDataManager.Instance.CurClubLv + "";
        _txtClubScore.text = SaveDataManager.Instance.CurClubScore + "";


        _imgClubIcon.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubLogoIconPath);
        _imgClubColor.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubColorPath);

        if (SaveDataManager.Instance.IsMaxClubLv)
        {
            _imgClubExpBar.color = _colorMaxClubLvBar;
            _imgClubExpBar.fillAmount = 1;
        }
        else
        {
            _imgClubExpBar.color = _colorClubExpBar;
            int maxExp = SaveDataManager.Instance.CurUpClubExp;
            // Multiplying by 1.0f forces float division. For example, 30 of 120 exp gives 0.25,
            // where integer division would give 0.
            _imgClubExpBar.fillAmount = 1.0f* SaveDataManager.Instance.CurClubExp / maxExp;
        }
    }

    /// <summary>
    /// 显示货币数量
    /// </summary>
    private void ShowMoney()
    {
        _txtMoney.text = FormatMoney(SaveDataManager.Instance.Money);
    }

    /// <summary>
    /// 显示体力值数量
    /// </summary>
    private void ShowEnery()
    {
        _txtEnergy.text = FormatEnery(SaveDataManager.Instance.Energy);
    }
    /// <summary>
    /// "N0" groups thousands with the current culture's separator and drops decimals. In en-US,
    /// 12345 becomes "12,345".
    /// </summary>
    string FormatMoney(int money) {
        return string.Format("{0:N0}", money);
    }

    /// <summary>
    /// The denominator is fixed at 5. An energy of 3 shows "3/5".
    /// </summary>
    string FormatEnery(int enery) {
        return enery + "/" + 5;
    }

    #region Camera

    /// <summary>
    /// 绑定场景中的摄像机
    /// </summary>
    /// <param name="cameraMainMenu"></param>
    /// <param name="cameraReady"></param>
    public void BindCamera(MainMenuCamera cameraMainMenu, Camera cameraReady) {
        _cameraMaineMenu = cameraMainMenu;
        _cameraReady = cameraReady;
    }

    /// <summary>
    /// 显示主菜单摄像机
    /// </summary>
    public void ShowCameraMainMenu() {
        // Turns off the ready camera before enabling the main-menu camera. Each camera is
        // null-checked, so a missing one is skipped.
        if (_cameraReady != null) {
            _cameraReady.gameObject.SetActive(false);
        }
        if (_cameraMaineMenu != null) {
            _cameraMaineMenu.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 显示准备环节摄像机
    /// </summary>
    public void ShowCameraReady() {
        // Reverse of ShowCameraMainMenu, with the same null checks.
        if (_cameraMaineMenu != null) {
            _cameraMaineMenu.gameObject.SetActive(false);
        }
        if (_cameraReady != null) {
            _cameraReady.gameObject.SetActive(true);
        }
    }

    public void SetCameraMainMenuRoleCullingMaskVisible(bool isVisible) {
        // Not null-checked, so BindCamera must have been called first. The loading-tip methods
        // rely on this.
        _cameraMaineMenu.SetRoleCullingVisible(isVisible);
    }

    public void BindMainMenuStartInComm(MainMenuStartIn mainMenuStartIn)
    {
        _mainMenuStartIn = mainMenuStartIn;
    }

    #endregion

    #region Animation

    /// <summary>
    /// 播放Dialog出现动画
    /// </summary>
    void PlayDialogIn() {
        // The clip end calls OnPlayDialogInEnd. Until then the tip is hidden and parked at the
        // battle-view anchor, and sub-dialog input is blocked.
        _anim.Play(ANIM_NAME_MAIN_IN);
        //先隐藏加载拳手提示
        _animLoadingBoxerTips.gameObject.SetActive(false);
        SetLoadingBoxerTipsPos(_posLoadingBoxerTipsMain);

        SetSubDialogBlockingVisble(true);
    }

    /// <summary>
    /// Releases the blocking set in PlayDialogIn and shows the tip again if ShowLoadingBoxerTips
    /// was called and not undone.
    /// </summary>
    void OnPlayDialogInEnd() {
        SetSubDialogBlockingVisble(false);
        //运行竞赛光效
        PlayCompetitionAnim();
        //如果要显示加载拳手提示
        if (isShowLoadingBoxerTips) {
            _animLoadingBoxerTips.gameObject.SetActive(true);
        }
    }

    void PlayCompetitionAnim() {
    }

    /// <summary>
    /// 播放商店菜单进入动画
    /// </summary>
    void PlayShopIn() {
        // Blocks input before starting the clip. The play sub-dialog stays visible until
        // OnPlayShopInEnd hides it, so both views exist during the transition.
        SetSubDialogBlockingVisble(true);
        _anim.Play(ANIM_NAME_SHOP_IN);
        //先隐藏加载拳手提示
        _animLoadingBoxerTips.gameObject.SetActive(false);
        SetLoadingBoxerTipsPos(_posLoadingBoxerTipsShop);

        _cameraMaineMenu.PlayShowViewAnim();
    }

    /// <summary>
    /// End of the shop-in clip: unblocks input, hides the play sub-dialog and restores a pending
    /// loading tip.
    /// </summary>
    void OnPlayShopInEnd() {
        SetSubDialogBlockingVisble(false);
        _playSubDialog.Hide();
        //如果要显示加载拳手提示
        if (isShowLoadingBoxerTips) {
            _animLoadingBoxerTips.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 播放商店菜单退出动画
    /// </summary>
    void PlayShopOut() {
        // The caller has already shown the play sub-dialog. The equipment sub-dialogs stay up
        // until OnPlayShopOutEnd hides them.
        SetSubDialogBlockingVisble(true);
        _anim.Play(ANIM_NAME_SHOP_OUT);
        _cameraMaineMenu.PlayBackOriginalViewAnim();
    }

    /// <summary>
    /// End of the shop-out clip: unblocks input, calls PlayCompetitionAnim, and hides whichever
    /// equipment sub-dialogs are visible.
    /// </summary>
    void OnPlayShopOutEnd() {
        SetSubDialogBlockingVisble(false);
        //播放竞赛动画
        PlayCompetitionAnim();
        HideShopDialog();
    }

    #endregion

    /// <summary>
    /// Resets all three tabs to normal first, then flips only the chosen one, so exactly one or
    /// zero tabs look active.
    /// </summary>
    public void ActiveSubDialogImg(SubDialogType subDialogType) {
        _goBoxerMenuActive.SetActive(false);
        _goGloveMenuActive.SetActive(false);
        _goShortMenuActive.SetActive(false);

        _goBoxerMenuNormal.SetActive(true);
        _goGloveMenuNormal.SetActive(true);
        _goShortMenuNormal.SetActive(true);

        switch (subDialogType) {
            case SubDialogType.Boxer:
                _goBoxerMenuActive.SetActive(true);
                _goBoxerMenuNormal.SetActive(false);

                break;

            case SubDialogType.Glove:
                _goGloveMenuActive.SetActive(true);
                _goGloveMenuNormal.SetActive(false);

                break;

            case SubDialogType.Short:
                _goShortMenuActive.SetActive(true);
                _goShortMenuNormal.SetActive(false);

                break;
        }
    }

    /// <summary>
    /// 隐藏商店菜单
    /// </summary>
    public void HideShopDialog() {
        // Hides only visible sub-dialogs, so a sub-dialog that is already hidden gets no Hide
        // call.
        if (_boxerSubDialog.IsVisble) {
            _boxerSubDialog.Hide();
        }
        if (_gloveSubDialog.IsVisble) {
            _gloveSubDialog.Hide();
        }
        if (_shortSubDialog.IsVisble) {
            _shortSubDialog.Hide();
        }
    }

    /// <summary>
    /// 设置根节点子Dialog阻挡的可见性
    /// </summary>
    /// <param name="isVisble"></param>
    void SetSubDialogBlockingVisble(bool isVisble) {
        // While true, the CanvasGroup's graphics receive raycasts, which is how clicks are held
        // off during the transitions.
        _canvasGroupSubDialogBlocking.blocksRaycasts = isVisble;
    }

    public void OpenGame() {
        UITimerManager.Instance.AddDelayInvoke(0.3f, OpenCompetition);
    }

    public void OpenShop() {
        // Visibility is read before the sub-dialogs change, so the shop-in transition plays only
        // when coming from the play view.
        bool isVisbleBeforeChange = _playSubDialog.IsVisble;
        _boxerSubDialog.Hide();
        _shortSubDialog.Hide();
        _gloveSubDialog.Show();

        if (isVisbleBeforeChange) {
            PlayShopIn();
        }
        Debug.Log("拳套");
    }

    /// <summary>
    /// 按钮点击事件
    /// </summary>
    /// <param name="btn"></param>
    void OnBtnClick(Button btn) {
        //返回按钮
        if (btn == _btnBack) {
            // Back from the shop: the play sub-dialog is shown at once, and the equipment
            // sub-dialogs are hidden later by OnPlayShopOutEnd.
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            //播放SubDialogPlay菜单进入动画
            _playSubDialog.Show();
            //播放面板离开动画
            PlayShopOut();
        }
        //添加体力按钮
        else if (btn == _btnAddEnergy) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // The energy and money buttons open the same recharge dialog.
            BaseDialog<RechargeDialog>.Instance.PlayAnimDialogIn();
        }
        //添加货币
        else if (btn == _btnAddMoney) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<RechargeDialog>.Instance.PlayAnimDialogIn();
        }
        //开店面按钮
        else if (btn == _btnOpenShoppingInfoMenu) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Visibility is captured before Show or Hide. Switching tabs inside the shop just
            // swaps panels, and the transition runs only when leaving the play view.
            bool isVisbleBeforeChange = _playSubDialog.IsVisble;
            _shortSubDialog.Hide();
            _gloveSubDialog.Hide();
            _boxerSubDialog.Show();
            if (isVisbleBeforeChange) {
                PlayShopIn();
            }
        }
        //免费金币
        else if (btn == _btnVideo) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // The reward steps run inside the callback given to PlayVideo. Writing the
            // LastFreeGoldDay stamp there starts the cooldown that IsShowFreeBtn reads through
            // CurCoolSecond.
            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_DOUBLE)) {
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_DOUBLE, (onFinish) => {
                    AlneNorAdManager.Instance.TrackEvent("bisxg5");
                    PlayerDataManager.Instance.GetVideoAwardMoney();
                    SaveDataManager.Instance.AddFreeGoldTime();
                    SaveDataManager.Instance.RefreshVideoAdAwardMoneyRecordTime();
                    PlayerPrefs.SetInt("LastFreeGoldDay", GetTimeNowTimeStamp());
                    _btnVideo.interactable = false;
                });
            }

            else {
                // With no video ready, a buy tip dialog opens instead.
                BaseDialog<BuyTipDiaLog>.Instance.Show();
            }
        }
        //开拳手信息子菜单按钮
        else if (btn == _btnBoxerMenu) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Same pattern as the store button: remember whether the play view was visible, show
            // the boxer panel, and play the shop-in transition only from the play view.
            bool isVisbleBeforeChange = _playSubDialog.IsVisble;
            _shortSubDialog.Hide();
            _gloveSubDialog.Hide();
            _boxerSubDialog.Show();
            if (isVisbleBeforeChange) {
                PlayShopIn();
            }
        }
        //开拳套信息子菜单按钮
        else if (btn == _btnGloveMenu) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Glove tab: hides the boxer and short panels before showing gloves. The transition
            // again depends on the visibility captured first.
            bool isVisbleBeforeChange = _playSubDialog.IsVisble;
            _boxerSubDialog.Hide();
            _shortSubDialog.Hide();
            _gloveSubDialog.Show();
            if (isVisbleBeforeChange) {
                PlayShopIn();
            }
        }
        //开打短裤信息子菜单按钮
        else if (btn == _btnShortMenu) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Short tab: same order, showing the short panel.
            bool isVisbleBeforeChange = _playSubDialog.IsVisble;
            _boxerSubDialog.Hide();
            _gloveSubDialog.Hide();
            _shortSubDialog.Show();
            if (isVisbleBeforeChange) {
                PlayShopIn();
            }
        }
        //开启设置按钮
        else if (btn == _btnSetting) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Show first, then SetHierarchy(true), the same order used for the club info, VIP and
            // zombie dialogs below.
            BaseDialog<MainMenuOptionSubDialog>.Instance.Show();
            BaseDialog<MainMenuOptionSubDialog>.Instance.SetHierarchy(true);


        }
        //打开俱乐部信息设置
        else if (btn == _btnOpenClubInfo) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);


            // Plays the club info dialog's entry animation rather than calling Show, then records
            // a button-click event.
            BaseDialog<ClubInfoDialog>.Instance.PlayAnimDialogIn();
            BaseDialog<ClubInfoDialog>.Instance.SetHierarchy(true);

            //按钮点击统计
            LorroFenAdManager.Instance.OnEvent("RankNum");
        }
        //关闭“5星好评”按钮
        else if (btn == _btnCloseFiveStarWind) {
            // Closing records the choice through PlayerDataManager, so CheckToShowFiveStarWind
            // keeps the window hidden later.
            CloseFiveStarWind();
        }
        //打开评价主界面按钮
        else if (btn == _btnFiveStarWind) {
            BaseDialog<EvaluationDialog>.Instance.PlayAnimIn();
        }
        else if(btn == _btnNoAdv)
        {
            BaseDialog<SuperPackageOrAdvDialog>.Instance.SetSuperPackageOrNoAdv = false;
            BaseDialog<SuperPackageOrAdvDialog>.Instance.PlayAnimIn();
        }
        else if(btn == _BtnVipShow)
        {
            BaseDialog<VipDialog>.Instance.PlayAnimIn();
            BaseDialog<VipDialog>.Instance.SetHierarchy(true);
            BaseDialog<VipDialog>.Instance.RefreshVipBtnState();
        }
        else if (btn == ZombieShow)
        {
            BaseDialog<ZombieDialog>.Instance.Show();
            BaseDialog<ZombieDialog>.Instance.SetHierarchy(true);
        }
        else if(btn == _freeGold)
        {
        }
        else if (btn == _btnSup)
        {
            Debug.Log(111);
            // SetSuperPackageOrNoAdv is set before PlayAnimIn: true here for the super package,
            // and false in the no-ad branch above.
            BaseDialog<SuperPackageOrAdvDialog>.Instance.SetSuperPackageOrNoAdv = true;
            BaseDialog<SuperPackageOrAdvDialog>.Instance.PlayAnimIn();
        }
        else if (btn == _BtnClockIn)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        }
    }

    /// <summary>
    /// SetParent keeps the world position by default, so localPosition is zeroed to snap the tip
    /// onto the new anchor.
    /// </summary>
    void SetLoadingBoxerTipsPos(Transform parent) {
        _animLoadingBoxerTips.transform.SetParent(parent);
        _animLoadingBoxerTips.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 显示加载拳手提示
    /// </summary>
    public void ShowLoadingBoxerTips() {
        // The Unity null check also catches a destroyed component, and in that case the method
        // returns early.
        if (!_animLoadingBoxerTips)
        {
            return;
        }
        isShowLoadingBoxerTips = true;
        _animLoadingBoxerTips.Play(ANIM_NAME_LOADING_BOXER);
        _animLoadingBoxerTips.gameObject.SetActive(true);
        // Hides the role layer on the main-menu camera while the tip plays. HideLoadingBoxerTips
        // restores it.
        SetCameraMainMenuRoleCullingMaskVisible(false);

    }
    /// <summary>
    /// 隐藏加载拳手提示
    /// </summary>
    public void HideLoadingBoxerTips() {
        // Undo of ShowLoadingBoxerTips. Clearing the flag stops the in and shop-in end callbacks
        // from showing the tip again.
        if (!_animLoadingBoxerTips)
        {
            return;
        }
        isShowLoadingBoxerTips = false;
       _animLoadingBoxerTips.Stop();
        _animLoadingBoxerTips.gameObject.SetActive(false);
        SetCameraMainMenuRoleCullingMaskVisible(true);
    }

    void ShowRecoveryEnergyTime() {
        // Called every frame from Update. It switches between the full-energy text and a countdown
        // built from RecoveryEnergySecond.
        if (SaveDataManager.Instance.IsFullEnergy) {
            _txtEnergyRecoveryTime.text = LanguageManager.Instance.GetValue(1001036);
        }
        else {
            _txtEnergyRecoveryTime.text = LanguageManager.Instance.GetValueToFormat(1001035, FormatSecondToMinSec(PlayerDataManager.Instance.RecoveryEnergySecond));
        }
    }

    /// <summary>
    /// Zero-pads both parts to two digits. For example, 125 becomes 2 min 5 s, shown as "02:05",
    /// and 615 becomes "10:15". Minutes are not capped, so 3600 gives "60:00".
    /// </summary>
    string FormatSecondToMinSec(int second) {
        int min = second / 60;
        int sec = second % 60;
        string result = string.Empty;
        if (min < 10) {
            result += "0" + min;
        }
        else {
            result += min;
        }
        result += ":";
        if (sec < 10) {
            result += "0" + sec;
        }
        else {
            result += sec;
        }
        return result;
    }

    #region “五星好评”相关

    Button _btnFiveStarWind;
    Button _btnCloseFiveStarWind;
    GameObject _fiveStarWind;
    Text _txtFiveStarAward;

    GameObject _goNoAdv;
    Button _btnNoAdv;

    private float _firstEscapeTime;
    private bool _firstEscape;

    /// <summary>
    /// 检测并显示“5星好评”
    /// </summary>
    public void CheckToShowFiveStarWind()
    {
        // Triggered by the evaluation dialog's award event. The window stays hidden when the
        // remote "showMarket" switch is off, when the award was already taken, or when the player
        // closed it before. Only the last SetActive in a path decides what is shown.
        if (!LorroFenAdManager.Instance.CanShowSwich("showMarket"))
        {
            _fiveStarWind.SetActive(false);
            return;
        }

        _fiveStarWind.SetActive(true);

        if (PlayerPrefsTools.HaveGetEvaluationAward)
        {
            _fiveStarWind.SetActive(false);
            BaseDialog<EvaluationDialog>.Instance.Hide();
            return;
        }
        if (!PlayerDataManager.Instance.ClosedFiveStarWind)
        {
            _txtFiveStarAward.text = GameConfig.EVALUTION_AWARD_MONEY.ToString();
            _fiveStarWind.SetActive(true);
        }
        else
        {
            _fiveStarWind.SetActive(false);
            BaseDialog<EvaluationDialog>.Instance.Hide();

        }
    }

    /// <summary>
    /// Hides the window and records the closure so later checks keep it hidden.
    /// </summary>
    private void CloseFiveStarWind()
    {
        _fiveStarWind.SetActive(false);
        PlayerDataManager.Instance.DoneCloseFiveStarWind();
    }

    #endregion

    // 判断是不是只显示了mainMenuDialog
    private bool IsOnlyShowMainmenuDialog()
    {
        // Returns false at the first visible dialog whose type is not MainMenu. With no such
        // dialog, including an empty dictionary, it returns true.
        foreach(var dialog in UIManager.Instance.DicDialogs.Values)
        {
            if(dialog.IsVisble && dialog.DialogType != UIDialogType.MainMenu)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 关闭设置界面的1元礼包按钮
    /// </summary>
    public void HideNoAdvIcon()
    {
        _goNoAdv.SetActive(false);
    }

    GameObject _VipShow;
    Button _BtnVipShow;
    GameObject _VIPIcon;
    public GameObject Field;
    /// <summary>
    /// Hides both the VIP button object and the VIP icon on every AfterShow.
    /// </summary>
    public void ShowVip()
    {
        _VipShow.SetActive(false);
        _VIPIcon.SetActive(false);
    }

    Button ZombieShow;
    /// <summary>
    /// Hides the zombie button on every AfterShow.
    /// </summary>
    public void ShowZombie()
    {
        ZombieShow.gameObject.SetActive(false);
    }

    private void IsNeedCheckPayResult()
    {
    }

    /// <summary>
    /// Seconds accumulated by Update while _isFirstExit is false, reset to 0 when EscapeInterval is
    /// exceeded.
    /// </summary>
    private float _intervalExitTime = 0;

    /// <summary>
    /// Called 0.3 s after OpenGame and passes straight through to the play sub-dialog.
    /// </summary>
    public void OpenCompetition()
    {
        _playSubDialog.OpenCompetition();
    }
}
