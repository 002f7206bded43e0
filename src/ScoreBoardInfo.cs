/*
 * Fills one entry of a score board. The constructor looks up the name label, the flag image and
 * each stat's title and value labels under the given root once. Each ShowInfo call then writes the
 * name, the localized titles and the values taken from a ScoreData. The flag sprite is reloaded
 * only when its path changes, while every text is rewritten on each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardInfo
{
    private Transform _root;
    private Text _txtName;
    private Image _imgFlag;


    private Text _txtPunchesTitle;
    private Text _txtPunchesValue;

    private Text _txtHitTitle;
    private Text _txtHitValue;

    private Text _txtHitRateTitle;
    private Text _txtHitRateValue;

    private Text _txtDefenseTitle;
    private Text _txtDefenseValue;

    private Text _txtDodgeTitle;
    private Text _txtDodgeValue;

    private Text _txtGuardRashTitle;
    private Text _txtGuardRashValue;

    private Text _txtScoreTitle;
    private Text _txtScoreValue;

    private Text _txtSettleRoundTitle;
    private Text _txtSettleTotleTitle;

    /// <summary>
    /// Path of the sprite now shown in _imgFlag. It starts empty, so a first ShowInfo with an empty
    /// path loads nothing and keeps the image's existing sprite.
    /// </summary>
    private string _tempFlagPath;

    public ScoreBoardInfo(Transform root)
    {
        _root = root;
        Init();
    }

    private void Init()
    {
        // Each stat has its own child holding Txt_Title and Txt_Value, and the two settle labels
        // are children of Txt_Name. A missing path makes Find return null, and GetComponent then
        // throws.
        _txtName = _root.Find("Txt_Name").GetComponent<Text>();
        _imgFlag = _root.Find("ImgFlag").GetComponent<Image>();

        _txtPunchesTitle = _root.Find("PunchesInfo/Txt_Title").GetComponent<Text>();
        _txtPunchesValue = _root.Find("PunchesInfo/Txt_Value").GetComponent<Text>();

        _txtHitTitle = _root.Find("HitInfo/Txt_Title").GetComponent<Text>();
        _txtHitValue = _root.Find("HitInfo/Txt_Value").GetComponent<Text>();

        _txtHitRateTitle = _root.Find("HitRateInfo/Txt_Title").GetComponent<Text>();
        _txtHitRateValue = _root.Find("HitRateInfo/Txt_Value").GetComponent<Text>();

        _txtDefenseTitle = _root.Find("DefenseInfo/Txt_Title").GetComponent<Text>();
        _txtDefenseValue = _root.Find("DefenseInfo/Txt_Value").GetComponent<Text>();

        _txtDodgeTitle = _root.Find("DodgeInfo/Txt_Title").GetComponent<Text>();
        _txtDodgeValue = _root.Find("DodgeInfo/Txt_Value").GetComponent<Text>();

        _txtGuardRashTitle = _root.Find("GuardcrashInfo/Txt_Title").GetComponent<Text>();
        _txtGuardRashValue = _root.Find("GuardcrashInfo/Txt_Value").GetComponent<Text>();

        _txtScoreTitle = _root.Find("ScoreInfo/Txt_Title").GetComponent<Text>();
        _txtScoreValue = _root.Find("ScoreInfo/Txt_Value").GetComponent<Text>();

        _txtSettleRoundTitle = _root.Find("Txt_Name/Txt_Type1").GetComponent<Text>();
        _txtSettleTotleTitle = _root.Find("Txt_Name/Txt_Type2").GetComponent<Text>();

        _tempFlagPath = string.Empty;
    }

    public void ShowInfo(string name, string imgPathFlag, ScoreData scoreData)
    {
        
        _txtName.text = name;
        // Two calls with the same flag path load the sprite only once; a different path loads the
        // new sprite and records it.
        if (_tempFlagPath != imgPathFlag)
        {
            _imgFlag.sprite = UITools.LoadSprite(imgPathFlag);
            _tempFlagPath = imgPathFlag;
        }
        // Titles are fetched again on every call, so they follow whatever LanguageManager returns
        // at that moment.
        _txtPunchesTitle.text = LanguageManager.Instance.GetValue(1008001);
        _txtHitTitle.text = LanguageManager.Instance.GetValue(1008002);
        _txtHitRateTitle.text = LanguageManager.Instance.GetValue(1008003);
        _txtDefenseTitle.text = LanguageManager.Instance.GetValue(1008004);
        _txtDodgeTitle.text = LanguageManager.Instance.GetValue(1008005);
        _txtGuardRashTitle.text = LanguageManager.Instance.GetValue(1008006);
        _txtScoreTitle.text = LanguageManager.Instance.GetValue(1008007);

        _txtSettleRoundTitle.text = LanguageManager.Instance.GetValue(1008008);
        _txtSettleTotleTitle.text = LanguageManager.Instance.GetValue(1008009);

        _txtPunchesValue.text = scoreData.PunchCount.ToString();
        _txtHitValue.text = scoreData.HitCount.ToString();
        // F1 rounds to one decimal place and a percent sign is appended, so 66.666 becomes
        // "66.7%". No scaling happens here, so 0.5 shows as "0.5%". ToString uses the current
        // culture, so the decimal separator can be a comma.
        _txtHitRateValue.text = scoreData.HitRate.ToString("F1") + "%";
        _txtDefenseValue.text = scoreData.GuardSuccesCount.ToString();
        _txtDodgeValue.text = scoreData.DodgeSuccessCount.ToString();
        _txtGuardRashValue.text = scoreData.DisruptingCount.ToString();
        _txtScoreValue.text = scoreData.Score.ToString();


    }
}
