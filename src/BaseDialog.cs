using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What every dialog shares, whatever its type: the panel under the UI root, its visibility and
/// the show/hide life cycle. BaseDialog&lt;T&gt; makes the one instance of each dialog.
/// Show: panel active, IsVisble, CanvasShowLogic (when initAnim), AfterShow.
/// Hide (only when visible): CanvasHideLogic, RecycleCom, panel inactive, AfterHide.
/// </summary>
public abstract class BaseDialog
{
    /// <summary>
    /// A dialog's panel is the prefab at this path + its class name.
    /// </summary>
    private const string PATH_PREFAB = "UI/Dialogs/";

    /// <summary>
    /// Dialogs whose class name is not their UIDialogType name, with or without "Dialog".
    /// </summary>
    private static readonly Dictionary<string, UIDialogType> _dicOddTypeNames = new Dictionary<string, UIDialogType>
    {
        { "MainMenuOptionSubDialog", UIDialogType.Set },
        { "RemovedAdTip", UIDialogType.RemoveAdTip },
        { "SuperPackageOrAdvDialog", UIDialogType.SuperPackage },
    };

    public GameObject PanelGo;
    public Transform PanelTran;
    protected CanvasGroup _canvasGroup;

    /// <summary>
    /// True from Show until Hide.
    /// </summary>
    public bool IsVisble { get; private set; }

    /// <summary>
    /// The panel type, from the class name.
    /// </summary>
    public UIDialogType DialogType { get; private set; }

    /// <summary>
    /// Loads the panel (hidden) under the UI root, registers the dialog with UIManager and runs Init.
    /// </summary>
    protected void Build()
    {
        string name = GetType().Name;
        PanelGo = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(PATH_PREFAB + name), UIManager.Instance.transform);
        PanelGo.name = name;
        PanelTran = PanelGo.transform;
        _canvasGroup = PanelGo.GetComponent<CanvasGroup>();
        PanelGo.SetActive(false);
        UIDialogType type;
        if (!_dicOddTypeNames.TryGetValue(name, out type) && !Enum.TryParse(name, out type) && name.Length > 6)
        {
            Enum.TryParse(name.Substring(0, name.Length - "Dialog".Length), out type);
        }
        DialogType = type;
        UIManager.Instance.DicDialogs[name] = this;
        Init();
    }

    /// <summary>
    /// Runs once, when the dialog is made: find the panel's parts and hook up their events.
    /// </summary>
    public virtual void Init()
    {
    }

    /// <summary>
    /// Shows the dialog with its show animation.
    /// </summary>
    public virtual void Show()
    {
        Show(true);
    }

    /// <summary>
    /// Shows the dialog (again, if it is already visible). initAnim runs CanvasShowLogic, which
    /// resets the canvas and starts the dialog's in-clip; index is not used by the base.
    /// </summary>
    public virtual void Show(bool initAnim, int index = 0)
    {
        PanelGo.SetActive(true);
        IsVisble = true;
        if (initAnim)
        {
            CanvasShowLogic();
        }
        AfterShow();
    }

    /// <summary>
    /// Hides a visible dialog; does nothing on one that is not shown.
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
        PanelGo.SetActive(false);
        AfterHide();
    }

    public virtual void AfterShow()
    {
    }

    public virtual void AfterHide()
    {
    }

    /// <summary>
    /// Makes the canvas seen and clickable.
    /// </summary>
    public virtual void CanvasShowLogic()
    {
        _canvasGroup.alpha = 1f;
        _canvasGroup.blocksRaycasts = true;
    }

    /// <summary>
    /// Makes the canvas unseen and lets clicks through.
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

    /// <summary>
    /// Per-frame logic; a dialog subscribes it to UITimerManager.UpdateDelegateEvent itself.
    /// </summary>
    public virtual void Update()
    {
    }

    /// <summary>
    /// Puts the panel on top of the other dialogs (isLast), or at sibling position index.
    /// </summary>
    public virtual void SetHierarchy(bool isLast = true, int index = 0)
    {
        if (isLast)
        {
            PanelTran.SetAsLastSibling();
        }
        else
        {
            PanelTran.SetSiblingIndex(index);
        }
    }
}
