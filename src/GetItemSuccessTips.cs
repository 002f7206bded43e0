/*
 * Drives the success tip panel inside TipsDialog. Show fills the texts and icon, activates the
 * panel and plays the in clip, and a callback on that clip switches to the standby clip. Pressing
 * OK runs the stored handler and plays the out clip, whose callback asks TipsDialog for the next
 * queued tip or hides the whole dialog. The clip callbacks are registered once, in the
 * constructor.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetItemSuccessTips
{
    /// <summary>
    /// Holds one queued tip: the icon path, the description text and an optional handler run when
    /// its OK button is pressed.
    /// </summary>
    public class GetItemTipsData
    {
        public string IconPath;
        public string Des;
        public ClickCallBackHandle ClickHandle;

        public GetItemTipsData(string iconPath, string des, ClickCallBackHandle clickHandle = null)
        {
            IconPath = iconPath;
            Des = des;
            ClickHandle = clickHandle;

        }
    }

    public delegate void ClickCallBackHandle();
    /// <summary>
    /// Replaced on every Show, because the argument defaults to null. A handler from an earlier tip
    /// is therefore dropped even when the new tip has none.
    /// </summary>
    public ClickCallBackHandle TipsClickHandle;

    private const string ANIM_NAME_IN = "UI_GetItemSuccess_In";
    private const string ANIM_NAME_OUT = "UI_GetItemSuccess_Out";
    private const string ANIM_STANDBY = "UI_GetItemSuccess_Standbys";

    private Transform _root;

    private Text _txtDes;
    private Image _imgIcon;
    private MultiImageButton _btnOk;
    private Text _txtTitle;
    private Text _txtBtnOk;
    private Animation _anim;


    private AnimationEventLoader _animEventLoader;

    public GetItemSuccessTips(Transform root, Text txtTitle, Animation anim)
    {
        _anim = anim;
        // The loader is bound before Init, because Init adds the in and out clip callbacks through
        // it.
        _animEventLoader = AnimationEventLoader.BuildBind(_anim);
        _root = root;
        _txtTitle = txtTitle;
        Init();
    }

    private void Init()
    {
        // Children are found by name under the panel root. A missing child makes Find return null,
        // and the GetComponent call then throws.
        _txtDes = _root.Find("TxtDes").GetComponent<Text>();
        _imgIcon = _root.Find("ImgIcon").GetComponent<Image>();
        _btnOk = _root.Find("BtnOk").GetComponent<MultiImageButton>();
        _txtBtnOk = _root.Find("BtnOk/TxtBtn").GetComponent<Text>();

        _animEventLoader.AddEvent(_anim.GetClip(ANIM_NAME_IN), 1, OnInAnimEnd);
        _animEventLoader.AddEvent(_anim.GetClip(ANIM_NAME_OUT), 1, OnHideAnimEnd);

        _btnOk.onClick.AddListener(OnBtnClickOk);


    }


    public void Show(string spritePath, string des, ClickCallBackHandle handle = null)
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.GetItem);
        TipsClickHandle = handle;
        _txtBtnOk.text = LanguageManager.Instance.GetValue(1005003);
        _txtTitle.text = LanguageManager.Instance.GetValue(1005001);
        _txtDes.text = des;
        _imgIcon.sprite = UITools.LoadSprite(spritePath);
        _root.gameObject.SetActive(true);
        _anim.Play(ANIM_NAME_IN);

    }


    public void Hide()
    {
        // This only deactivates the panel; the playing clip and the stored handler are left as
        // they are.
        _root.gameObject.SetActive(false);
    }




    private void OnInAnimEnd()
    {
        _anim.Play(ANIM_STANDBY);
    }



    public void OnHideAnimEnd()
    {
        if (BaseDialog<TipsDialog>.Instance.HaveNextTipsToShow())
        {
            BaseDialog<TipsDialog>.Instance.ShowNextGetItemTips();
        }
        else
        {
            BaseDialog<TipsDialog>.Instance.Hide();
        }

    }

    private void OnBtnClickOk()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        if (TipsClickHandle != null)
        {
            // The handler runs before the out clip starts, so it runs while the tip is still on
            // screen.
            TipsClickHandle();
        }


        _anim.Play(ANIM_NAME_OUT);
    }

}
