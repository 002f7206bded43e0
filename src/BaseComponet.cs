using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list item: its object is made under father from the prefab of its UIComType, or taken back
/// from the items of that type given up by Recycle. Init runs before the constructor returns.
/// </summary>
public abstract class BaseComponet : IBaseComponet
{
    /// <summary>
    /// An item's object is the prefab at this path + its UIComType name.
    /// </summary>
    private const string PATH_PREFAB = "UI/Items/";

    /// <summary>
    /// Recycled objects, kept hidden under the UI root until an item of their type needs one.
    /// </summary>
    private static readonly Dictionary<UIComType, Stack<GameObject>> _dicPool = new Dictionary<UIComType, Stack<GameObject>>();

    public bool IsVisble { get; private set; }
    public UIComType ComType { get; private set; }
    public GameObject ComGo { get; private set; }
    public Transform ComTran { get; private set; }

    /// <summary>
    /// Makes the item, shown, as the last child of father and named after its type and place
    /// (e.g. GloveItem2), then runs Init.
    /// </summary>
    public BaseComponet(UIComType type, Transform father)
    {
        ComType = type;
        Stack<GameObject> pool = Pool(type);
        // Objects destroyed with their parent since they were recycled are skipped.
        while (ComGo == null && pool.Count > 0)
        {
            ComGo = pool.Pop();
        }
        if (ComGo == null)
        {
            ComGo = Object.Instantiate(Resources.Load<GameObject>(PATH_PREFAB + type));
        }
        ComTran = ComGo.transform;
        ComTran.SetParent(father, false);
        ComGo.name = type.ToString() + (father.childCount - 1);
        SetVisble(true);
        Init();
    }

    private static Stack<GameObject> Pool(UIComType type)
    {
        Stack<GameObject> pool;
        if (!_dicPool.TryGetValue(type, out pool))
        {
            pool = new Stack<GameObject>();
            _dicPool[type] = pool;
        }
        return pool;
    }

    /// <summary>
    /// Finds the item's parts and hooks up their events; runs again on a reused object.
    /// </summary>
    public virtual void Init()
    {
    }

    /// <summary>
    /// Fills the item with its data.
    /// </summary>
    public virtual void SetCom()
    {
    }

    /// <summary>
    /// Hides the item and gives its object back for the next item of its type.
    /// </summary>
    public virtual void Recycle()
    {
        SetVisble(false);
        ComTran.SetParent(UIManager.Instance.transform, false);
        Pool(ComType).Push(ComGo);
    }

    /// <summary>
    /// Shows or hides the item's object.
    /// </summary>
    public virtual void SetVisble(bool isVisble)
    {
        IsVisble = isVisble;
        ComGo.SetActive(isVisble);
    }
}
