using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A boxer's command queue. Controls add commands; each frame the first one is disposed as soon as
/// the boxer's BoxerState lets it act, and OnDisposeCommondEvent reports it. While the component is
/// disabled (the battle is switched off) nothing queues and the queue is emptied.
/// </summary>
public class InputCommond : MonoBehaviour
{
    //最多排队的指令数，多余的丢弃
    private const int MAX_WAIT_COMMOND = 2;

    public delegate void OnDisposeCommond(CommondType commondType);
    public event OnDisposeCommond OnDisposeCommondEvent;

    private Queue<CommondType> _commonds = new Queue<CommondType>();
    private BoxerState _boxerState;

    /// <summary>
    /// The boxer's guard is up.
    /// </summary>
    public bool CommondGuardIsVisble
    {
        get { return _boxerState.IsGuard; }
    }

    void Awake()
    {
        _boxerState = GetComponent<BoxerState>();
    }

    public void AddInputCommond(CommondType commondType)
    {
        if (enabled && _commonds.Count < MAX_WAIT_COMMOND)
        {
            _commonds.Enqueue(commondType);
        }
    }

    void OnDisable()
    {
        _commonds.Clear();
    }

    void Update()
    {
        if (_commonds.Count > 0 && _boxerState.TryDoCommond(_commonds.Peek()))
        {
            CommondType commondType = _commonds.Dequeue();
            if (OnDisposeCommondEvent != null)
            {
                OnDisposeCommondEvent(commondType);
            }
        }
    }
}
