/*
 * Shows warning messages through a reusable pool of message items under the MessageRoot child.
 * ShowInform reuses the first item whose IsCanUse is true and creates a new one only when none is
 * usable, and RecycleCom recycles every item and empties the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class InformDialog : BaseDialog<InformDialog> {
    private Transform _messageItemRoot;
    private List<Messageitem> _listMessageItem = new List<Messageitem>();
    public InformDialog() { }

    public override void Init() {
        base.Init();
        _messageItemRoot = PanelTran.Find("MessageRoot");
    }

    public override void AfterShow() {
        base.AfterShow();
    }

    public override void AfterHide() {
        base.AfterHide();
    }

    public override void RecycleCom() {
        base.RecycleCom();

        for (int i = 0; i < _listMessageItem.Count; i++) {
            _listMessageItem[i].Recycle();
        }

        _listMessageItem.Clear();
    }

    /// <summary>
    /// 显示警告通知
    /// </summary>
    /// <param name="message"></param>
    public void ShowInform(string message) {
        Show();

        // When two items are both still unusable, a third message creates a third item, so the
        // pool grows to the largest number of messages shown at once.
        for (int i = 0; i < _listMessageItem.Count; i++) {
            if (_listMessageItem[i].IsCanUse) {
                _listMessageItem[i].ShowMessageByAnim(message);
                return;
            }
        }

        Messageitem messageItem = new Messageitem(UIComType.MessageItem, _messageItemRoot);
        _listMessageItem.Add(messageItem);
        messageItem.SetVisble(true);
        messageItem.ShowMessageByAnim(message);
    }
}
