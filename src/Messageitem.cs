using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One notice line of InformDialog. It plays its show clip once and hides at the clip's end,
/// when it can take the next message.
/// </summary>
public class Messageitem : BaseComponet
{
    private const string ANIM_NAME_SHOW = "UI_MessageItem_Show";

    private Text _txtMessage;
    private Animation _anim;
    private bool _isCanUse = true;

    /// <summary>
    /// False while a message is on screen.
    /// </summary>
    public bool IsCanUse
    {
        get { return _isCanUse; }
    }

    public Messageitem(UIComType type, Transform father) : base(type, father)
    {
    }

    public override void Init()
    {
        base.Init();
        _txtMessage = ComTran.Find("TxtMessage").GetComponent<Text>();
        _anim = ComTran.GetComponent<Animation>();
        AnimationEventLoader.BuildBind(_anim).AddEvent(_anim.GetClip(ANIM_NAME_SHOW), 1f, OnShowEnd);
    }

    public void ShowMessageByAnim(string message)
    {
        _isCanUse = false;
        _txtMessage.text = message;
        SetVisble(true);
        _anim.Stop();
        _anim.Play(ANIM_NAME_SHOW);
    }

    private void OnShowEnd()
    {
        SetVisble(false);
        _isCanUse = true;
    }
}
