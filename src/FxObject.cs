/*
 * Wraps one pooled particle effect: Init copies the id and loop flag from its config and leaves
 * the system stopped and inactive. The two play methods position, activate and start it and mark
 * it in use, and RecycleFxObject stops and resets it. While in use, Update adds to PlayTime, which
 * FxControlManager reads to pick the instance to take over when a pool is full.
 */
using UnityEngine;
/// <summary>
/// 单个粒子
/// </summary>
public class FxObject : MonoBehaviour
{
    private int _id;
    public int ID { get { return _id; } }
    private ParticleSystem _particleSystem;
    public ParticleSystem MainParticleSystem { get { return _particleSystem; } }
    private bool _isInUse = false;
    private Transform _father;
    public Transform Father { get { return _father; } }
    private float _playTime = 0f;

    public float PlayTime { get { return _playTime; } set { _playTime = value; } }
    public bool IsInUse { get { return _isInUse; } set { _isInUse = value; } }
    public void Init(FxConfigContent fxConfigContent)
    {
        _id = fxConfigContent.Id;
        // The ParticleSystem must sit on the prefab's root object, since it is looked up on this
        // transform.
        _particleSystem = transform.GetComponent<ParticleSystem>();
        // MainModule is a struct, but its setters write through to the particle system, so setting
        // loop on the copy takes effect.
        ParticleSystem.MainModule main = _particleSystem.main;
        main.loop = fxConfigContent.IsLoop;
        _particleSystem.Stop();
        _particleSystem.gameObject.SetActive(false);
        _playTime = 0;
    }
    private void Update()
    {
        if (!_isInUse)
        {
            return;
        }
        // Non-looping effects free themselves once finished, through the manager so that they go
        // back under it. Looping ones stay in use until they are recycled or taken over.
        if (_particleSystem.isStopped)//已停止播放，自动回收
        {
            FxControlManager.Instance.RecycleFxObject(this);
            return;
        }
        // PlayTime counts only while playing and is cleared on recycle.
        _playTime += Time.deltaTime;
    }
    #region 播放
    public void PlayInWorldPos(Vector3 pos)
    {
        transform.position = pos;
        gameObject.SetActive(true);
        _particleSystem.Play();
        _isInUse = true;

    }
    public void PlayInLoaclPos(Transform father, Vector3 localPos)
    {
        // The effect becomes a child of father, so localPos is relative to it and it follows
        // father until recycled.
        transform.SetParent(father);
        transform.localPosition = localPos;
        gameObject.SetActive(true);
        _particleSystem.Play();
        _isInUse = true;
    }
    public void RecycleFxObject()
    {
        _particleSystem.Stop();
        gameObject.SetActive(false);
        IsInUse = false;
        PlayTime = 0;
    }
    #endregion
    private void OnDestroy()
    {
        // Destruction is also routed through the manager's recycle.
        FxControlManager.Instance.RecycleFxObject(this);
    }
}
