using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Seven-day sign-in calendar opened by PlayerDataManager.DoneDayAward. Signing in opens the
/// clock-in tip, whose buttons come back here: BtnRecive pays the day's money from the DayInfoConfig
/// table, BtnWatchForSign pays it twice after a video. Either pays once a day.
/// </summary>
public class ClockInDialog : BaseDialog<ClockInDialog>
{
    private const int DAY_COUNT = 7;

    private Text _txtTitle;
    private Text _txtBtnSign;
    private MultiImageButton _btnSign;
    private Button _btnClose;
    private Text[] _txtDays = new Text[DAY_COUNT];
    private Text[] _txtMoneys = new Text[DAY_COUNT];
    private GameObject[] _goSigneds = new GameObject[DAY_COUNT];
    private GameObject[] _goTodays = new GameObject[DAY_COUNT];

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _btnSign = PanelTran.Find("Window/Content/BtnSign").GetComponent<MultiImageButton>();
        _txtBtnSign = PanelTran.Find("Window/Content/BtnSign/TxtBtn").GetComponent<Text>();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();
        for (int i = 0; i < DAY_COUNT; i++)
        {
            Transform day = PanelTran.Find("Window/Content/Days/Day" + (i + 1));
            _txtDays[i] = day.Find("TxtDay").GetComponent<Text>();
            _txtMoneys[i] = day.Find("TxtMoney").GetComponent<Text>();
            _goSigneds[i] = day.Find("ImgSigned").gameObject;
            _goTodays[i] = day.Find("ImgToday").gameObject;
        }
        _btnSign.onClick.AddListener(() =>
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<TipsDialog>.Instance.ShowClockIn(DayMoney(PlayerDataManager.Instance.SignNum));
        });
        _btnClose.onClick.AddListener(() =>
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        });
    }

    /// <summary>
    /// Days before SignNum show as signed, SignNum itself as today (signed too once claimed).
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        int signNum = PlayerDataManager.Instance.SignNum;
        bool isSigned = PlayerDataManager.Instance.IsSigned;
        _txtTitle.text = LanguageManager.Instance.GetValue(1026001);
        _txtBtnSign.text = LanguageManager.Instance.GetValue(isSigned ? 1026006 : 1026002);
        _btnSign.interactable = !isSigned;
        for (int i = 0; i < DAY_COUNT; i++)
        {
            int day = i + 1;
            _txtDays[i].text = LanguageManager.Instance.GetValueToFormat(1026005, day.ToString());
            _txtMoneys[i].text = DayMoney(day).ToString();
            _goSigneds[i].SetActive(day < signNum || (day == signNum && isSigned));
            _goTodays[i].SetActive(day == signNum);
        }
    }

    /// <summary>
    /// The normal reward, from the clock-in tip's receive button.
    /// </summary>
    public void BtnRecive()
    {
        Sign(DayMoney(PlayerDataManager.Instance.SignNum));
    }

    /// <summary>
    /// The video extra: after the video the day's money is paid twice.
    /// </summary>
    public void BtnWatchForSign()
    {
        PlayerPrefsTools.SetMoneyVideo(PlayerPrefsTools.MoneyVideoNum - 1);
        Sign(DayMoney(PlayerDataManager.Instance.SignNum) * 2);
    }

    private void Sign(int money)
    {
        if (PlayerDataManager.Instance.IsSigned)
        {
            return;
        }
        SaveDataManager.Instance.AddMoney(money);
        PlayerDataManager.Instance.SignedSucess();
        Hide();
        BaseDialog<TipsDialog>.Instance.Hide();
        BaseDialog<TipsDialog>.Instance.ShowDayAwardTips(money);
    }

    /// <summary>
    /// MONEY of the DayInfoConfig row for this day of the streak (1 to 7).
    /// </summary>
    private int DayMoney(int day)
    {
        List<DayInfoConfigContent> rows = ContentManager.Instance.DataToList(ContentManager.Instance.DicDayInfoConfigContents);
        return rows.Find(row => row.DAYS == day).MONEY;
    }
}
