/*
 * Drives a clock-in reward prompt built from the children of a given root, using a title text that
 * lives outside that root. The constructor stores both, and Init finds the child widgets and
 * routes both buttons to one handler. Show fills the texts and icon, using localized defaults
 * where arguments are empty, and shows the watch-video button only if a video is available at that
 * moment. A click on the watch button plays a video and then passes control to ClockInDialog. The
 * recharge button passes control to it directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetItemClock
{
    Transform _root;
    Text _txtDes;
    MultiImageButton _btnWatchAd;
    MultiImageButton _btnRecharge;
    Text _txtTitle;
    Text _txtBtnWatchAd;
    Text _txtBtnRecharge;
    Image _imgIcon;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="root"></param>
    /// <param name="txtTitle"></param>
    public GetItemClock(Transform root, Text txtTitle)
    {
        // Init reads _root only, so it must run after it is set; the external title text is not
        // written until Show.
        this._root = root;
        _txtTitle = txtTitle;
        Init();
    }

    
    private void Init()
    {
        // Each path is relative to _root and must match the prefab; if a child is missing, Find
        // returns null and the GetComponent call fails with a null reference.
        _txtDes = _root.Find("TxtDes").GetComponent<Text>();
        _btnWatchAd = _root.Find("Btn/BtnWatchVideos").GetComponent<MultiImageButton>();
        _txtBtnWatchAd = _root.Find("Btn/BtnWatchVideos/TxtBtn").GetComponent<Text>();
        _btnRecharge = _root.Find("Btn/BtnRecharge").GetComponent<MultiImageButton>();
        _txtBtnRecharge = _root.Find("Btn/BtnRecharge/TxtBtn").GetComponent<Text>();
        _imgIcon = _root.Find("ImgIcon").GetComponent<Image>();
        
        // The lambdas read the fields at click time, and OnBtnClick tells the two buttons apart by
        // reference.
        _btnWatchAd.onClick.AddListener(() => 
        {
            OnBtnClick(_btnWatchAd);
        });
        _btnRecharge.onClick.AddListener(() =>
        {
            OnBtnClick(_btnRecharge);
        });
    }

    public void Show(string des,string title="",string imgPath="")
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _root.gameObject.SetActive(true);
        // Only an exact empty string selects the localized default; a null title is not equal to
        // string.Empty and is assigned as is.
        if(title == string.Empty){
            _txtTitle.text = LanguageManager.Instance.GetValue(1005001);
        }else{
            _txtTitle.text = title;
        }
        if(imgPath == string.Empty){
            _imgIcon.sprite = UITools.LoadSprite(UtilsTools.NoticeIconPath);
        }else{
            _imgIcon.sprite = UITools.LoadSprite(imgPath);
        }
        _txtDes.text = des;
        _txtBtnWatchAd.text = LanguageManager.Instance.GetValue(1026003);
        _txtBtnRecharge.text = LanguageManager.Instance.GetValue(1026004);

        // Availability is checked once per Show; if a video becomes available or runs out while
        // the panel stays open, the button's visibility is not updated.
        if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
        {
            _btnWatchAd.gameObject.SetActive(true);
        }else{
            _btnWatchAd.gameObject.SetActive(false);
        }

        
    }
    public void Hide()
    {

        _root.gameObject.SetActive(false);
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    /// <param name="btn"></param>
    private void OnBtnClick(MultiImageButton btn)
    {
        if (btn == _btnWatchAd)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            //如果能看视频 而且视频还有次数 
            if(AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerPrefsTools.MoneyVideoNum > 0){
                // The call needs both a video and MoneyVideoNum above 0; since the button can be
                // visible while the count is 0, such a click only plays the sound. The callback
                // ignores its argument; when it fires, an event is tracked and then
                // ClockInDialog's watch handler runs.
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, _ =>{
                    AlneNorAdManager.Instance.TrackEvent("ts0fkm");
                    BaseDialog<ClockInDialog>.Instance.BtnWatchForSign();
                });
                
            }
            
        }
        else if (btn == _btnRecharge)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<ClockInDialog>.Instance.BtnRecive();
           
        }
        
    }
}
