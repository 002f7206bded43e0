using UnityEngine;

/// <summary>
/// A part of a dialog's panel with its own show/hide life cycle, bound to a node of that panel.
/// Visibility goes through the node's CanvasGroup, never through SetActive, because several
/// sub-dialogs may bind one shared node.
/// Show: IsVisble, CanvasShowLogic, AfterShow. Hide (only when visible): CanvasHideLogic,
/// RecycleCom, AfterHide.
/// </summary>
public abstract class BaseSubDialog
{
    public GameObject PanelGo;
    public Transform PanelTran;
    protected CanvasGroup _canvasGroup;

    /// <summary>
    /// True from Show until Hide.
    /// </summary>
    public bool IsVisble { get; private set; }

    /// <summary>
    /// Binds the node, runs Init, and starts hidden.
    /// </summary>
    public void BindSubDialog(GameObject go)
    {
        PanelGo = go;
        PanelTran = go.transform;
        _canvasGroup = go.GetComponent<CanvasGroup>();
        Init();
        CanvasHideLogic();
    }

    public virtual void Init()
    {
    }

    public virtual void Show()
    {
        IsVisble = true;
        CanvasShowLogic();
        AfterShow();
    }

    /// <summary>
    /// Hides a visible sub-dialog; does nothing on one that is not shown.
    /// </summary>
    public virtual void Hide()
    {
        if (!IsVisble)
        {
            return;
        }
        IsVisble = false;
        CanvasHideLogic();
        RecycleCom();
        AfterHide();
    }

    /// <summary>
    /// Shows or hides the node's drawing (its canvas alpha), e.g. once an in-clip has ended.
    /// </summary>
    public void SetVisble(bool isVisble)
    {
        _canvasGroup.alpha = isVisble ? 1f : 0f;
    }

    public virtual void AfterShow()
    {
    }

    public virtual void AfterHide()
    {
    }

    /// <summary>
    /// Makes the node clickable; SetVisble(true) makes it seen.
    /// </summary>
    public virtual void CanvasShowLogic()
    {
        _canvasGroup.blocksRaycasts = true;
    }

    /// <summary>
    /// Makes the node unseen and lets clicks through.
    /// </summary>
    public virtual void CanvasHideLogic()
    {
        _canvasGroup.alpha = 0f;
        _canvasGroup.blocksRaycasts = false;
    }

    /// <summary>
    /// Gives back the list items made while shown; runs on every Hide.
    /// </summary>
    public virtual void RecycleCom()
    {
    }
}
