/*
 * Dialog whose constructor is empty and whose overrides each only call the BaseDialog version, so
 * its setup, showing, hiding and layering are those of the base class.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SettleDialog : BaseDialog<SettleDialog>
{
    public SettleDialog()
    {
    }


    public override void Init()
    {
        base.Init();
    }

    public override void Show()
    {
        base.Show();
    }


    public override void Hide()
    {
        base.Hide();
    }

    public override void AfterShow()
    {
        base.AfterShow();
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    public override void SetHierarchy(bool isLast, int index = 0)
    {
        base.SetHierarchy(isLast, index);
    }
}
