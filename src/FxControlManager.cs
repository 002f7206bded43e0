/*
 * Pools particle effects by config id and plays them at a world point or under a parent transform.
 * Instances are loaded from the Resources path in the effect's config, kept under this manager
 * while idle, and capped by the config's MaxCount. A play request reuses an idle instance, else
 * creates one below the cap, else recycles the instance with the longest PlayTime and plays it
 * again. FxObject calls back into RecycleFxObject once it stops.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 特效管理器
/// </summary>
public class FxControlManager : MonoBehaviour
{
    #region 单例
    private static FxControlManager _instance = null;
    private static readonly object _lock = new object();

    /// <summary>
    /// Created lazily behind a double-checked lock; the GameObject survives scene loads, so the
    /// pools persist between scenes.
    /// </summary>
    public static FxControlManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        GameObject singleton = new GameObject("(Singleton)" + "FxControlManager");
                        DontDestroyOnLoad(singleton);
                        _instance = singleton.AddComponent<FxControlManager>();
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }
    #endregion
    private bool _isInit = false;

    /// <summary>
    /// Keyed by effect config id, each list holding every instance created for that id, idle or
    /// playing.
    /// </summary>
    private Dictionary<int, List<FxObject>> _dicFxObjects = new Dictionary<int, List<FxObject>>();

    public void Init()
    {
    }
    #region 特效创建 行为
    private FxObject CreateFxObject(int id)
    {
        FxConfigContent content = FindContent(id);
        // Throws through FindContent before loading anything if the id has no config.
        FxObject fxObject = ResourcesLoadFxObject(content.Path);
        fxObject.Init(content);
        return fxObject;
    }

    private FxObject ResourcesLoadFxObject(string path)
    {
        // New instances sit under the manager, inactive, until played.
        GameObject gameObject = GameObject.Instantiate(Resources.Load(path, typeof(GameObject))) as GameObject;
        FxObject fxObject = gameObject.AddComponent<FxObject>();
        gameObject.transform.SetParent(transform);
        gameObject.SetActive(false);
        return fxObject;
    }
    #endregion
    /// <summary>
    /// 根据类型标签,创建数量的粒子特效
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public void OrderFx(int id, int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            if (!_dicFxObjects.ContainsKey(id))
            {
                _dicFxObjects.Add(id, new List<FxObject>());
            }
            if (_dicFxObjects[id].Count < FindContent(id).MaxCount)//粒子数量在我允许范围内
            {
                _dicFxObjects[id].Add(CreateFxObject(id));
            }
            else
            {
                return;
            }
        }
    }
    #region 播放  动作
    public void PlayFx(int id, Vector3 worldPos)
    {
        Play(id, worldPos, FxPlayMode.WorldPos);
    }
    public void PlayFx(int id, Transform father, Vector3 localPos)
    {
        Play(id, localPos, FxPlayMode.LocalPos, father);
    }
    #endregion

    public void ClearFxObjects(int id)
    {
        // Destroys every instance of the id and empties its list, while the key itself stays.
        if (_dicFxObjects.ContainsKey(id))
        {
            for (int i = 0; i < _dicFxObjects[id].Count; i++)
            {
                Destroy(_dicFxObjects[id][i].gameObject);
            }
            _dicFxObjects[id].Clear();
        }
    }
    /// <summary>
    /// Play的内部方法
    /// </summary>
    /// <param name="id"></param>
    /// <param name="pos"></param>
    /// <param name="fxPlayMode"></param>
    /// <param name="father"></param>
    private void Play(int id, Vector3 pos, FxPlayMode fxPlayMode, Transform father = null)
    {
        if (!_dicFxObjects.ContainsKey(id))
        {
            _dicFxObjects.Add(id, new List<FxObject>());
        }
        //需要找一个没用过的
        for (int i = 0; i < _dicFxObjects[id].Count; i++)
        {
            if (!_dicFxObjects[id][i].IsInUse)
            {
                Play(_dicFxObjects[id][i], pos, father, fxPlayMode);
                return;
            }
        }
        //没找到可抛弃的，需要新建
        if (_dicFxObjects[id].Count < FindContent(id).MaxCount)
        {
            FxObject newFx = CreateFxObject(id);
            _dicFxObjects[id].Add(newFx);
            Play(newFx, pos, father, fxPlayMode);
            return;
        }

        //粒子数有上限，找播放时间最长的，扔掉重播
        int nIndex = 0;
        float timer = 0;
        for (int i = 0; i < _dicFxObjects[id].Count; i++)
        {
            if (_dicFxObjects[id][i].PlayTime > timer)
            {
                nIndex = i;
                timer = _dicFxObjects[id][i].PlayTime;
            }
        }
        //把最久的回收,播放目前的
        RecycleFxObject(_dicFxObjects[id][nIndex]);
        Play(_dicFxObjects[id][nIndex], pos, father, fxPlayMode);
    }
    private void Play(FxObject fxObject, Vector3 pos, Transform father, FxPlayMode fxPlayMode)
    {
        switch (fxPlayMode)
        {
            case FxPlayMode.WorldPos:
                fxObject.PlayInWorldPos(pos);
                break;
            case FxPlayMode.LocalPos:
                fxObject.PlayInLoaclPos(father, pos);
                break;
        }
    }

    public void RecycleFxObject(FxObject fxObject)
    {
        fxObject.RecycleFxObject();
        // Reparenting brings effects played under another transform back under the manager.
        fxObject.transform.SetParent(transform);
    }

    private FxConfigContent FindContent(int id)
    {
        if (ContentManager.Instance.DicFxConfigContents.ContainsKey(id))
        {
            return ContentManager.Instance.DicFxConfigContents[id];
        }
        else
        {
            // A missing config is an exception, which stops any create or play for that id.
            throw new System.Exception("字典找不到" + id + "的特效配置");
        }
    }
}
