/*
 * Drives a prompt that offers either a video reward or a recharge. Init finds the widgets under
 * the root and routes both buttons to OnBtnClick. Show fills the texts and icon, and enables the
 * watch button only if a video is available and the remaining count for the chosen resource (money
 * or energy) is above zero. After a video, OnVideoFinished reads the PlayerPrefs flags
 * "EnergyNoEnough" and "MoneyNoEnough" to choose which reward to grant, then clears that flag and
 * spends one count. The recharge button opens RechargeDialog and hides TipsDialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetItemDefeatTips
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
    public GetItemDefeatTips(Transform root, Text txtTitle)
    {
        this._root = root;
        _txtTitle = txtTitle;
        Init();
    }

    
    private void Init()
    {
        _txtDes = _root.Find("TxtDes").GetComponent<Text>();
        _btnWatchAd = _root.Find("Btn/BtnWatchVideos").GetComponent<MultiImageButton>();
        _txtBtnWatchAd = _root.Find("Btn/BtnWatchVideos/TxtBtn").GetComponent<Text>();
        _btnRecharge = _root.Find("Btn/BtnRecharge").GetComponent<MultiImageButton>();
        _txtBtnRecharge = _root.Find("Btn/BtnRecharge/TxtBtn").GetComponent<Text>();
        _imgIcon = _root.Find("ImgIcon").GetComponent<Image>();
        
        _btnWatchAd.onClick.AddListener(() => 
        {
            OnBtnClick(_btnWatchAd);
        });
        _btnRecharge.onClick.AddListener(() =>
        {
            OnBtnClick(_btnRecharge);
        });
    }

    /// <summary>
    /// isMoney only picks which counter gates the watch button: MoneyVideoNum when true,
    /// EngryVideoNum when false. The reward itself is chosen later from the PlayerPrefs flags, not
    /// from this argument.
    /// </summary>
    public void Show(string des,string title="",string imgPath="",bool isMoney = true)
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _root.gameObject.SetActive(true);
        if(title == string.Empty){
            _txtTitle.text = LanguageManager.Instance.GetValue(1005004);
        }else{
            _txtTitle.text = title;
        }
        if(imgPath == string.Empty){
            _imgIcon.sprite = UITools.LoadSprite(UtilsTools.NoticeIconPath);
        }else{
            _imgIcon.sprite = UITools.LoadSprite(imgPath);
        }
        _txtDes.text = des;
        _txtBtnWatchAd.text = LanguageManager.Instance.GetValue(1005006);
        _txtBtnRecharge.text = LanguageManager.Instance.GetValue(1005007);
        
        // Unlike in GetItemClock, the watch button stays visible and only its interactable state
        // changes; the event is tracked on every Show that offers a video.
        if(isMoney){
            //如果能看视频 而且视频还有次数 
            if(AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerPrefsTools.MoneyVideoNum > 0){
                _btnWatchAd.interactable = true;
                AlneNorAdManager.Instance.TrackEvent("8e4re");

            }else{//不能看视频 但是视频已经用光
                _btnWatchAd.interactable = false;
            }
        }else{
            //如果能看视频 而且视频还有次数 
            if(AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerPrefsTools.EngryVideoNum > 0){
                _btnWatchAd.interactable = true;
                AlneNorAdManager.Instance.TrackEvent("8e4re");

            }else{//不能看视频 但是视频已经用光
                _btnWatchAd.interactable = false;
            }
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
            // Only availability is checked again here; the count check relies on Show having
            // already disabled the button when the count is 0.
            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
            {
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, _ =>OnVideoFinished(_));
                
            }
            
        }
        else if (btn == _btnRecharge)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // No count or flag is touched on this path. The recharge dialog is opened first, and
            // then the tips dialog is hidden.
            BaseDialog<RechargeDialog>.Instance.PlayAnimDialogIn();
            BaseDialog<TipsDialog>.Instance.Hide();
            
            
        }
        
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="state"></param>
    private void OnVideoFinished(int state){
        // Hides the tips dialog first, then grants at most one reward. The energy flag is checked
        // before the money flag, so if both are 1, only energy is granted and the money flag stays
        // set for a later video. If neither flag is 1, nothing is granted. The state argument is
        // not read.
        BaseDialog<TipsDialog>.Instance.Hide();
        
        if (PlayerPrefs.GetInt("EnergyNoEnough")==1)
        {
            PlayerDataManager.Instance.GetVideoAwardEnergy();
            // Clearing and saving the flag keeps a second completion from granting the same reward
            // again.
            PlayerPrefs.SetInt("EnergyNoEnough", 0);
            PlayerPrefs.Save();
            AlneNorAdManager.Instance.TrackEvent("h6oc5w");   
            AlneNorAdManager.Instance.TrackEvent("m5030q");  
            // The count goes down by one, for example from 3 to 2; once it reaches 0, the next
            // Show with isMoney false leaves the watch button disabled.
            PlayerPrefsTools.SetEngryVideo(PlayerPrefsTools.EngryVideoNum-1);       
        }
        else if (PlayerPrefs.GetInt("MoneyNoEnough")==1)
        {
            PlayerDataManager.Instance.GetVideoAwardMoney();
            AlneNorAdManager.Instance.TrackEvent("kelmn9");  
            AlneNorAdManager.Instance.TrackEvent("m5030q");  
            
            PlayerPrefs.SetInt("MoneyNoEnough", 0);
            PlayerPrefs.Save();
            PlayerPrefsTools.SetMoneyVideo(PlayerPrefsTools.MoneyVideoNum-1);  
        }
    }
}
