using UnityEngine;

/// <summary>
/// A boxer in the fight: HP, stamina and strength, the motion state that decides which command it
/// may act on, the punch timeline and its hit zones. Add it before InputCommond.
/// </summary>
public class BoxerState : MonoBehaviour, IBoxerCode
{
    //拳头出击的归一化时间段：预备到0.4，0.4到0.7击中，之后收拳
    private const float STRIKE_START = 0.4f;
    private const float STRIKE_END = 0.7f;
    //每次回复最大耐力的十分之一
    private const float STAMINA_RECOVERY_RATE = 0.1f;

    private const string BONE_HEAD = "Bip001/Bip001 Head";
    private const string BONE_BODY = "Bip001/Bip001 Spine";
    private const string BONE_LEFT_HAND = "Bip001/Bip001 L Hand";
    private const string BONE_RIGHT_HAND = "Bip001/Bip001 R Hand";

    /// <summary>
    /// Unique per boxer in a match; the scoreboard keys statistics by it.
    /// </summary>
    public int BoxerCode { get; private set; }
    public float MaxHp { get; private set; }
    public float CurHp;
    public float MaxStamina { get; private set; }
    public float CurStamina { get; private set; }
    public float Strength { get; private set; }
    public MontionState State { get; private set; }
    /// <summary>
    /// The last punch thrown.
    /// </summary>
    public AttackType CurAttackType { get; private set; }
    /// <summary>
    /// Weak when the last punch was thrown without the stamina it costs.
    /// </summary>
    public PunchSpeedType CurPunchSpeed { get; private set; }
    public BoxerAnim Anim { get; private set; }

    /// <summary>
    /// The guard is up (also while it takes a blow).
    /// </summary>
    public bool IsGuard
    {
        get { return State == MontionState.Guard || State == MontionState.GuardResponse; }
    }

    private HitTriggerComponet _leftFist;
    private HitTriggerComponet _rightFist;
    private HitTriggerComponet _head;
    private HitTriggerComponet _body;
    private HitTriggerComponet _dodge;
    //当前阶段剩余时间，0为无时限（待机、防守）
    private float _stateTime;
    private bool _isFistOut;
    private float _recoveryTime;

    /// <summary>
    /// Sets the values (each capped at GameConfig.MAX_PROPERTY_VALUE), adds the animation
    /// component and makes the hit zones on the bones.
    /// </summary>
    public void Init(int boxerCode, int vitality, int stamina, int strength)
    {
        BoxerCode = boxerCode;
        MaxHp = CurHp = Mathf.Min(vitality, GameConfig.MAX_PROPERTY_VALUE);
        MaxStamina = CurStamina = Mathf.Min(stamina, GameConfig.MAX_PROPERTY_VALUE);
        Strength = Mathf.Min(strength, GameConfig.MAX_PROPERTY_VALUE);
        Anim = gameObject.AddComponent<BoxerAnim>();
        _leftFist = AddHitBox(BONE_LEFT_HAND, HitBoxType.HitBox_HitLeftFist);
        _rightFist = AddHitBox(BONE_RIGHT_HAND, HitBoxType.HitBox_HitRightFist);
        _head = AddHitBox(BONE_HEAD, HitBoxType.HitBox_Head);
        _body = AddHitBox(BONE_BODY, HitBoxType.HitBox_Body);
        _dodge = AddHitBox(BONE_HEAD, HitBoxType.HitBox_Dodge);
        ToIdle();
    }

    private HitTriggerComponet AddHitBox(string bone, HitBoxType type)
    {
        HitBox hitBox = new HitBox();
        hitBox.BoneBip = transform.Find(bone);
        hitBox.BoxType = type;
        hitBox.Init(transform, transform);
        return hitBox.AddHitComponent<HitTriggerComponet>();
    }

    /// <summary>
    /// Acts on the command if the state lets it and returns true (the command is then disposed).
    /// GuardClose always disposes; the rest wait while a punch, a dodge, a blow or a block runs.
    /// </summary>
    public bool TryDoCommond(CommondType commond)
    {
        if (commond == CommondType.GuardClose)
        {
            if (IsGuard)
            {
                ToIdle();
            }
            return true;
        }
        if (CurHp <= 0 || (State != MontionState.Idle && State != MontionState.Guard))
        {
            return false;
        }
        switch (commond)
        {
            case CommondType.GuardOpen:
                if (State == MontionState.Idle && CurStamina >= GameConfig.ENDURANCE_GUARD_COST)
                {
                    CostStamina(GameConfig.ENDURANCE_GUARD_COST);
                    State = MontionState.Guard;
                    Anim.PlayGuard();
                }
                break;
            case CommondType.Dodge:
                if (CurStamina >= GameConfig.ENDURANCE_DODGE_COST)
                {
                    CostStamina(GameConfig.ENDURANCE_DODGE_COST);
                    SetZones(true);
                    SetState(MontionState.Dodge, AnimationType.Dodge);
                    Anim.PlayDodge();
                }
                break;
            case CommondType.MoveForward:
                Anim.PlayMoveFoward();
                break;
            case CommondType.MoveBehind:
                Anim.PlayMoveBehind();
                break;
            case CommondType.MoveLeft:
                Anim.PlayMoveLeft();
                break;
            case CommondType.MoveRight:
                Anim.PlayMoveRight();
                break;
            default:
                Attack((AttackType)commond);
                break;
        }
        return true;
    }

    private void Attack(AttackType type)
    {
        int cost = type <= AttackType.CrossRight ? GameConfig.ENDURANCE_CROSS_COST
            : type <= AttackType.HookRight ? GameConfig.ENDURANCE_HOOK_COST : GameConfig.ENDURANCE_UPHOOK_COST;
        CurAttackType = type;
        CurPunchSpeed = CurStamina >= cost ? PunchSpeedType.Normal : PunchSpeedType.Weak;
        CostStamina(cost);
        if (CompetitionManager.Instance.IsBattle)
        {
            ScoreCalculManager.Instance.Add(BoxerCode, d => d.PunchCount++);
        }
        float readySpeed = CurPunchSpeed == PunchSpeedType.Normal ? GameConfig.NORMAL_PUNCH_READY_SPEED : GameConfig.WEAK_PUNCH_READY_SPEED;
        State = MontionState.Attack;
        _isFistOut = false;
        _stateTime = Anim.Length(AttackAnim) * STRIKE_START / readySpeed;
        Anim.Speed = readySpeed;
        switch (type)
        {
            case AttackType.CrossLeft: Anim.PlayCrossLeft(); break;
            case AttackType.CrossRight: Anim.PlayCrossRight(); break;
            case AttackType.HookLeft: Anim.PlayHookLeft(); break;
            case AttackType.HookRight: Anim.PlayHookRight(); break;
            case AttackType.UpHookLeft: Anim.PlayUpHookLeft(); break;
            case AttackType.UpHookRight: Anim.PlayUpHookRight(); break;
        }
    }

    private AnimationType AttackAnim
    {
        get { return AnimationType.CrossLeft + (int)CurAttackType; }
    }

    private HitTriggerComponet CurFist
    {
        get { return (int)CurAttackType % 2 == 0 ? _leftFist : _rightFist; }
    }

    void Update()
    {
        RecoverStamina();
        if (_stateTime <= 0)
        {
            return;
        }
        _stateTime -= Time.deltaTime;
        if (_stateTime > 0)
        {
            return;
        }
        switch (State)
        {
            case MontionState.Attack:
                float punchSpeed = CurPunchSpeed == PunchSpeedType.Normal ? GameConfig.NORMAL_PUNCH_SPEED : GameConfig.WEAK_PUNCH_SPEED;
                Anim.Speed = punchSpeed;
                if (!_isFistOut)
                {
                    //出拳：拳头的触发器只在击中时段打开
                    _isFistOut = true;
                    CurFist.SetVisble(true);
                    _stateTime = Anim.Length(AttackAnim) * (STRIKE_END - STRIKE_START) / punchSpeed;
                }
                else
                {
                    CurFist.SetVisble(false);
                    State = MontionState.CloseFist;
                    _stateTime = Anim.Length(AttackAnim) * (1 - STRIKE_END) / punchSpeed;
                }
                break;
            case MontionState.GuardResponse:
                State = MontionState.Guard;
                _stateTime = 0;
                Anim.PlayGuard();
                break;
            default:
                ToIdle();
                break;
        }
    }

    /// <summary>
    /// Called when this fist touches a zone: true if it is the fist of the punch now landing and it
    /// has not touched anything yet in this punch; its trigger is then switched off.
    /// </summary>
    public bool Land(HitTriggerComponet fist)
    {
        if (State != MontionState.Attack || !fist.Visble)
        {
            return false;
        }
        fist.SetVisble(false);
        return true;
    }

    /// <summary>
    /// A blocked punch: costs the given stamina and plays the block on the side it came from.
    /// </summary>
    public void GuardResponse(AttackType attackType, float staminaCost)
    {
        CostStamina(staminaCost);
        SetState(MontionState.GuardResponse, AnimationType.GuardHead);
        switch (attackType)
        {
            case AttackType.HookLeft: Anim.PlayGuardLeft(); break;
            case AttackType.HookRight: Anim.PlayGuardRight(); break;
            default: Anim.PlayGuardHead(); break;
        }
    }

    /// <summary>
    /// A punch that got through: breaks off any own punch and takes the damage.
    /// </summary>
    public void Hurt(float damage, AttackType attackType)
    {
        ToIdle();
        CurHp = Mathf.Max(0, CurHp - damage);
        SetState(MontionState.Hit, AnimationType.HitFront);
        switch (attackType)
        {
            case AttackType.HookLeft: Anim.PlayHitLeft(); break;
            case AttackType.HookRight: Anim.PlayHitRight(); break;
            default: Anim.PlayHitFront(); break;
        }
    }

    /// <summary>
    /// Knocked out: falls by the punch and stays down.
    /// </summary>
    public void KO(AttackType attackType)
    {
        ToIdle();
        State = MontionState.Hit;
        switch (attackType)
        {
            case AttackType.HookLeft: Anim.PlayKOHookLeft(); break;
            case AttackType.HookRight: Anim.PlayKOHookRight(); break;
            default: Anim.PlayKOCross(); break;
        }
    }

    /// <summary>
    /// 血量补满（复活、回合间回血）
    /// </summary>
    public void UpPlayerHp()
    {
        Recover(GameConfig.RECOVERY_HP_COEFFICENTMAN);
    }

    /// <summary>
    /// Between rounds: HP up by this share of the maximum, stamina full, back to idle.
    /// </summary>
    public void Recover(float hpCoefficent)
    {
        CurHp = Mathf.Min(MaxHp, CurHp + MaxHp * hpCoefficent);
        CurStamina = MaxStamina;
        ToIdle();
    }

    /// <summary>
    /// Back to idle: no fist out, head and body open to punches, no timer.
    /// </summary>
    public void ToIdle()
    {
        State = MontionState.Idle;
        _stateTime = 0;
        _leftFist.SetVisble(false);
        _rightFist.SetVisble(false);
        SetZones(false);
        Anim.Speed = 1;
        if (CurStamina <= 0)
        {
            Anim.PlayWeakIdle();
        }
        else
        {
            Anim.PlayIdle();
        }
    }

    private void SetState(MontionState state, AnimationType anim)
    {
        State = state;
        _stateTime = Anim.Length(anim);
    }

    /// <summary>
    /// While dodging only the dodge box takes punches; otherwise head and body do.
    /// </summary>
    private void SetZones(bool isDodge)
    {
        _head.SetVisble(!isDodge);
        _body.SetVisble(!isDodge);
        _dodge.SetVisble(isDodge);
    }

    private void CostStamina(float cost)
    {
        CurStamina = Mathf.Max(0, CurStamina - cost);
        _recoveryTime = CurStamina <= 0 ? GameConfig.RECOVRY_STAMINA_EMPTY_WAIT_TIME : GameConfig.RECOVRY_STAMINA_TIME;
    }

    /// <summary>
    /// Stamina comes back a tenth of the maximum each RECOVRY_STAMINA_NORMAL_WAIT_TIME, starting
    /// RECOVRY_STAMINA_TIME after the last cost (RECOVRY_STAMINA_EMPTY_WAIT_TIME when it ran out).
    /// </summary>
    private void RecoverStamina()
    {
        if (CurStamina >= MaxStamina)
        {
            return;
        }
        _recoveryTime -= Time.deltaTime;
        if (_recoveryTime <= 0)
        {
            CurStamina = Mathf.Min(MaxStamina, CurStamina + MaxStamina * STAMINA_RECOVERY_RATE);
            _recoveryTime = GameConfig.RECOVRY_STAMINA_NORMAL_WAIT_TIME;
        }
    }
}
