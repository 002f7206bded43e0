/*
 * Runs the main menu's Play panel, with a competition button and a practice button. AfterShow sets
 * the localized texts, caches the current competition cost, updates the VIP badge and the
 * lease-glove marker, and subscribes ShowVipInfo to VIP activation; AfterHide removes that
 * subscription. A competition needs both money and energy and opens FreeRegDialog. Practice needs
 * energy only, records a zero money cost, picks a new enemy and loads the Competition scene
 * directly. All cost checks read the cached cost, so they depend on AfterShow having run first.
 */
using SceneMoudle;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuPlaySubDialog : BaseSubDialog
{
    private Button _btnCompetition;
    private Button _btnPractice;

    private Text _txtCompetitionTitle;
    private Text _txtCompetitionDes;
    private Text _txtCompetitionCostMoney;
    private Text _txtCompetitionCostEnergy;

    private Text _txtParcticeTitle;
    private Text _txtParcticeDes;

    private Text _txtSuperStarClub;
    private GameObject _goSuperStarClub;

    /// <summary>
    /// Assigned only in AfterShow; the cost checks read it, so the click handlers and the public
    /// OpenCompetition need the panel to have been shown.
    /// </summary>
    private CompetitionCostContent _competitionCostContent;

    private GameObject _leaseItemObj;
    private Image _imgLeaseIcon;
    private Text _txtLeaseItemTry;

    private Text _txtEquipment;
    private Text _txtEquipmentDes;

    public MainMenuPlaySubDialog() { }

    public override void Init()
    {
        base.Init();

        _btnCompetition = PanelTran.Find("BtnCompetition").GetComponent<Button>();
        _btnPractice = PanelTran.Find("BtnPractice").GetComponent<Button>();

        _txtCompetitionTitle = PanelTran.Find("BtnCompetition/TxtTtile").GetComponent<Text>();
        _txtCompetitionDes = PanelTran.Find("BtnCompetition/TxtDes").GetComponent<Text>();

        _txtParcticeTitle = PanelTran.Find("BtnPractice/TxtTtile").GetComponent<Text>();
        _txtParcticeDes = PanelTran.Find("BtnPractice/TxtDes").GetComponent<Text>();

        _txtCompetitionCostEnergy = PanelTran.Find("BtnCompetition/TxtEnergy").GetComponent<Text>();

        _goSuperStarClub = PanelTran.Find("BtnCompetition/SClub").gameObject;
        _txtSuperStarClub = PanelTran.Find("BtnCompetition/SClub/TxtSClub").GetComponent<Text>();

        _txtEquipment = PanelTran.Find("BtnStore/TxtTtile").GetComponent<Text>();
        _txtEquipmentDes = PanelTran.Find("BtnStore/TxtDes").GetComponent<Text>();

        _leaseItemObj = PanelTran.Find("BtnCompetition/LeaseItem").gameObject;
        _imgLeaseIcon= PanelTran.Find("BtnCompetition/LeaseItem/Icon").GetComponent<Image>();
        _txtLeaseItemTry = PanelTran.Find("BtnCompetition/LeaseItem/TxtTry").GetComponent<Text>();

        // Both listeners use one handler that compares the clicked button by reference.
        _btnCompetition.onClick.AddListener(() => { OnBtnClick(_btnCompetition); });
        _btnPractice.onClick.AddListener(() => { OnBtnClick(_btnPractice); });
        
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // Resets the boxer skin, replacing any shorts preview that MainMenuShortSubDialog applied
        // through SetBoxerMainShortSkin.
        BoxerMainMenuManager.Instance.ResetToShowCurBoxerSkin();
        BaseDialog<MainMenuDialog>.Instance.ActiveSubDialogImg(MainMenuDialog.SubDialogType.Play);
        _txtCompetitionTitle.text = LanguageManager.Instance.GetValue(1001022);
        _txtCompetitionDes.text = LanguageManager.Instance.GetValue(1001023);

        _txtParcticeTitle.text = LanguageManager.Instance.GetValue(1001026);
        _txtParcticeDes.text = LanguageManager.Instance.GetValue(1001027);

        // The energy label shows only the energy part of the cost; the money part is used only in
        // the checks.
        _competitionCostContent = UtilsTools.GetCurGeneralCompetitionCostCostContent();
        _txtCompetitionCostEnergy.text = _competitionCostContent.CostEnergy.ToString();

        _txtSuperStarClub.text = LanguageManager.Instance.GetValue(1001037);

        ShowVipInfo();

        _txtEquipment.text = LanguageManager.Instance.GetValue(1029001);
        _txtEquipmentDes.text = LanguageManager.Instance.GetValue(1029002);

        // The lease-glove icon is loaded on every show, even when ShowLeaseInfo then hides the
        // marker.
        GloveContent gloveContent = UtilsTools.FindGloveContent(GameConfig.LEASE_GLOVE_ID);

        _imgLeaseIcon.sprite = UITools.LoadSprite(gloveContent.IconPath);
        _txtLeaseItemTry.text = LanguageManager.Instance.GetValue(1028004);
        ShowLeaseInfo();
        // Refreshes the badge if VIP is activated while the panel is open.
        SaveDataManager.Instance.OnVipActivateEvent += ShowVipInfo;
    }

    public override void AfterHide()
    {
        base.AfterHide();
        SaveDataManager.Instance.OnVipActivateEvent -= ShowVipInfo;
    }

    /// <summary>
    /// Showing and hiding change only whether the canvas group blocks raycasts, which turns input
    /// on or off.
    /// </summary>
    public override void CanvasShowLogic()
    {
        _canvasGroup.blocksRaycasts = true;
    }

    public override void CanvasHideLogic()
    {
        _canvasGroup.blocksRaycasts = false;
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnCompetition)
        {
            OpenCompetition();
        }
        else if (btn == _btnPractice)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Example: with Energy 3 and CostEnergy 5 the check fails and the cost tip is shown;
            // with Energy 7 the money cost is recorded as 0 and CutCompetitionCost runs before the
            // scene loads.
            int energyCost;
            if (CheckEnergyCostEnough(out energyCost))
            {
                AlneNorAdManager.Instance.TrackEvent("yjrqpc");
                AlneNorAdManager.Instance.TrackEvent("z7bqch");
                AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_MAIN);
                Debug.Log("插屏");
                UISounds.Instance.PlaySound(UISounds.UISoundType.UseEnergy);
                PlayerDataManager.Instance.SetCompetitionCost(0, energyCost);
                PlayerDataManager.Instance.CutCompetitionCost();
                // RandomNewEnemy runs before LoadSceneByIndex, so the enemy is chosen before the
                // Competition scene starts.
                SaveDataManager.Instance.RandomNewEnemy(false);
                SceneManager.Instance.LoadSceneByIndex(SceneType.Competition);
            }
            else
            {
                BaseDialog<TipsDialog>.Instance.ShowCompetitionCostNoEnoughTips();
            }
        }
        else
        {

        }
    }

    /// <summary>
    /// Both out values are set whatever the result. Example: Money 100 against CostMoney 150
    /// returns false even when energy is enough.
    /// </summary>
    private bool CheckCompetitionCostEnough(out int moneyCost, out int energyCost)
    {
        moneyCost = _competitionCostContent.CostMoney;
        energyCost = _competitionCostContent.CostEnergy;
        if (SaveDataManager.Instance.Money >= _competitionCostContent.CostMoney && SaveDataManager.Instance.Energy >= _competitionCostContent.CostEnergy)
        {
            return true;
        }
        return false;
    }

    private bool CheckEnergyCostEnough(out int energyCost)
    {
        energyCost = _competitionCostContent.CostEnergy;
        if (SaveDataManager.Instance.Energy >= _competitionCostContent.CostEnergy)
        {
            return true;
        }
        return false;
    }

    private bool CheckMoneyCostEnough(out int moneyCsot)
    {
        moneyCsot = _competitionCostContent.CostMoney;
        if (SaveDataManager.Instance.Money >= _competitionCostContent.CostMoney)
        {
            return true;
        }
        return false;
    }

    private void ShowVipInfo()
    {
        if (SaveDataManager.Instance.IsVip)
        {
            _goSuperStarClub.SetActive(true);
        }
        else
        {
            _goSuperStarClub.SetActive(false);
        }
    }
    public void OpenCompetition()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        // An extra tracking event fires only once MainNum is above 1; the second one fires on
        // every attempt.
        if (PlayerPrefsTools.MainNum > 1)
        {
            AlneNorAdManager.Instance.TrackEvent("mogz90", true);
        }
        AlneNorAdManager.Instance.TrackEvent("enmsaq", true);
        int moneyCost,energyCost;
        // Branch order decides which tip appears: energy is checked before money, so a player
        // short of both sees only the energy tip. Example: Money 50 against CostMoney 100, with
        // enough energy, reaches the money branch.
        if (CheckCompetitionCostEnough(out moneyCost, out energyCost))
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.UseEnergy);
            PlayerDataManager.Instance.SetCompetitionCost(moneyCost, energyCost);
            // The money cost is recorded and passed to CalculWinMoney before FreeRegDialog opens;
            // SetHierarchy(true, 0) is applied after Show.
            PlayerDataManager.Instance.CalculWinMoney(moneyCost);
            BaseDialog<FreeRegDialog>.Instance.Show();
            BaseDialog<FreeRegDialog>.Instance.SetHierarchy(true, 0);
        }
        else if (!CheckEnergyCostEnough(out energyCost))
        {
            PlayerPrefs.GetInt("EnergyNoEnough", 0);
            // Flag is set to 1 and saved immediately, before the tip dialog opens.
            PlayerPrefs.SetInt("EnergyNoEnough", 1);
            PlayerPrefs.Save();
            BaseDialog<TipsDialog>.Instance.ShowEnergyNoEnouoghTips();
        }
        else if (!CheckMoneyCostEnough(out moneyCost))
        {
            PlayerPrefs.GetInt("MoneyNoEnough", 0);
            PlayerPrefs.SetInt("MoneyNoEnough", 1);
            PlayerPrefs.Save();

            BaseDialog<TipsDialog>.Instance.ShowMoneyNoEnouoghTips();
        }
    }
    private void ShowLeaseInfo()
    {
        // The marker follows EquipLeaseGlove only when the panel is shown; it is not refreshed
        // while the panel is open.
        if (PlayerDataManager.Instance.EquipLeaseGlove )
        {
            _leaseItemObj.SetActive(true);
        }
        else
        {
            _leaseItemObj.SetActive(false);
            
        }
    }
}
