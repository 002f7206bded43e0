/*
 * Defines the tag strings used in hit checks and a serializable description of one hit volume tied
 * to a bone. HitBox.Init builds a child GameObject under a given parent, tags it with the BoxType
 * name and gives it a trigger collider of the chosen shape. Fist types also get a kinematic
 * Rigidbody. HitBoxComponet subclasses added through AddHitComponent receive the HitBox and move
 * the volume to the bone on each physics step.
 */
using UnityEngine;

/// <summary>
/// 拳套类型击中的tag
/// </summary>
public class HitTags
{
    /// <summary>
    /// The fist and body values equal HitBoxType member names, which Init uses as tags, so these
    /// constants match tags set there.
    /// </summary>
    public const string HitBox_HitLeftFist = "HitBox_HitLeftFist";//击点 左拳
    public const string HitBox_HitRightFist = "HitBox_HitRightFist";//击点 右拳

    public const string HitBox_Head = "HitBox_Head";//被击碰 头
    public const string HitBox_Body = "HitBox_Body";//被击碰 身体
    public const string HitBox_Dodge = "HitBox_Dodge";//被击碰 闪避体
}

[System.Serializable]
public class HitBox
{
    //默认可见性
    public bool DefaultVisble = true;
    //锚点
    public Vector3 Offset;
    //模型形体
    public ColliderSharp Sharp = ColliderSharp.Sphere;
    //半径大小
    public float Radius = 0.2f;
    /// <summary>
    /// BoxSize is used only by the Box shape and Radius only by Sphere.
    /// </summary>
    public Vector3 BoxSize = new Vector3(0.2f, 0.2f, 0.2f);
    //绑定的骨骼
    public Transform BoneBip;
    //击点 或被击点
    public HitBoxType BoxType = HitBoxType.HitBox_Body ;
    //全局变量
    [HideInInspector]
    //所属角色
    public Transform Character;
    /// <summary>
    /// These hidden fields are filled by Init and are empty before it runs.
    /// </summary>
    [HideInInspector]
    //挂载的父节点
    public Transform HitBoxFather;
    [HideInInspector]
    //模型形体的Transform
    public Transform HitBoxTran;
    [HideInInspector]
    //模型形体的GameObject
    public GameObject HitBoxGo;
    [HideInInspector]
    //当前添加的碰撞形体
    public Collider HitCollider;
    //碰撞盒
    private BoxCollider _boxCollider;
    //碰撞球
    private SphereCollider _sphereCollider;

    private Rigidbody _rigidbody;
    /// <summary>
    /// BoneBip is required; without it Init logs and returns, leaving HitBoxGo null, so
    /// AddHitComponent cannot be used afterwards.
    /// </summary>
    public void Init(Transform father, Transform charactor)
    {
        if (BoneBip == null)
        {
            Debug.LogError("骨骼节点不可为空");
            return;
        }
        //初始化全局变量
        HitBoxFather = father;
        Character = charactor;
        //新建插槽模型
        HitBoxGo = new GameObject("HitBox" + BoneBip.name);
        //保存插槽模型的Transform
        HitBoxTran = HitBoxGo.transform;
        //设置插槽模型的父节点
        HitBoxTran.SetParent(father);
        // The local transform starts at identity under the parent; HitBoxComponet moves it to the
        // bone later.
        HitBoxTran.localPosition = Vector3.zero;
        HitBoxTran.localEulerAngles = Vector3.zero;
        HitBoxTran.localScale = new Vector3(1f, 1f, 1f);
        // The tag must exist in the project's tag list, or Unity throws on this assignment.
        HitBoxGo.tag = BoxType.ToString();
        //添加碰撞形体
        AddCollider();
        //检查添加Rigibody
        CheckToAddRigiBody();
    }
    /// <summary>
    /// 添加碰撞形体。
    /// </summary>
    public virtual void AddCollider()
    {
        switch (Sharp)
        {
            case ColliderSharp.Box:
                _boxCollider = HitBoxGo.AddComponent<BoxCollider>();
                HitCollider = _boxCollider;
                _boxCollider.size = BoxSize;
                break;
            case ColliderSharp.Sphere:
                _sphereCollider = HitBoxGo.AddComponent<SphereCollider>();
                _sphereCollider.radius = Radius;
                HitCollider = _sphereCollider;
                break;
        }
        // As a trigger the volume reports overlaps without pushing bodies apart.
        HitCollider.isTrigger = true;
        HitCollider.enabled = DefaultVisble;
    }

    private void CheckToAddRigiBody()
    {
        // Unity only reports trigger contacts when at least one side has a Rigidbody, so giving
        // one to fists alone lets fist-to-target hits register.
        switch (BoxType)
        {
            case HitBoxType.HitBox_HitRightFist:
            case HitBoxType.HitBox_HitLeftFist:
                //是击点，需要有刚体，不然检测不到碰撞
                AddRigiBody();
                break;
        }
    }
    /// <summary>
    /// 添加Rigibody
    /// </summary>
    public virtual void AddRigiBody()
    {
        _rigidbody = HitBoxGo.AddComponent<Rigidbody>();
        //无需重力
        _rigidbody.useGravity = false;
        //这样可以保证移动的碰撞效果
        _rigidbody.isKinematic = true;
    }
    /// <summary>
    /// 添加组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public virtual T AddHitComponent<T>() where T : HitBoxComponet
    {
        // The component goes onto the hit box's own object and is then linked back to this HitBox.
        T component = HitBoxGo.AddComponent<T>();
        component.SetHitBox(this);    
        return component;
    }
}
