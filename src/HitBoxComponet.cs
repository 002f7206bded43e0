using UnityEngine;

public class HitBoxComponet : MonoBehaviour
{
    [HideInInspector]
    public HitBox HitBoxDate;

    public Transform Character
    {
        get
        {
            return HitBoxDate.Character;
        }
    }

    public string HitTags
    {
        get
        {
            return transform.tag;
        }
    }
    public virtual void SetHitBox(HitBox hitBox)
    {
        if (hitBox == null)
        {
            Debug.LogError("HitBox不可为空");
            return;
        }
        HitBoxDate = hitBox;
    }

    public virtual void FixedUpdate()
    {
        if (HitBoxDate == null)
        {
            return;
        }
        // Follows the bone's world position, moved by the anchor offset, on each physics step.
        // Rotation is not followed, so box shapes keep their parent's orientation.
        transform.position = HitBoxDate.BoneBip.position + HitBoxDate.Offset;
    }
}
