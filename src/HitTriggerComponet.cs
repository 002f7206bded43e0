using UnityEngine;

/// <summary>
/// A boxer's hit zone (fist, head, body or dodge box) as a trigger that can be switched on and off.
/// A fist hands each zone it touches to DamageDeciderManager; the zones it touches do nothing.
/// </summary>
public class HitTriggerComponet : HitBoxComponet, IHitTrigger
{
    /// <summary>
    /// Whether the trigger collider is on.
    /// </summary>
    public bool Visble
    {
        get { return HitBoxDate.HitCollider.enabled; }
    }

    public void SetVisble(bool b)
    {
        HitBoxDate.HitCollider.enabled = b;
    }

    void OnTriggerEnter(Collider other)
    {
        if (HitTags == global::HitTags.HitBox_HitLeftFist || HitTags == global::HitTags.HitBox_HitRightFist)
        {
            DamageDeciderManager.Instance.DecideHit(this, other.GetComponent<HitTriggerComponet>());
        }
    }
}
