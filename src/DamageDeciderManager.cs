using UnityEngine;

/// <summary>
/// Decides what a landing fist does to the zone it touched: a dodge, a block, a guard crash or a
/// hit with damage, from GameConfig's costs and coefficients; counts it, plays its effect and
/// reports a boxer whose HP reaches zero to CompetitionManager.
/// </summary>
public class DamageDeciderManager
{
    public const int FX_HIT_ID = 1001;
    public const int FX_GUARD_ID = 1002;
    public const int FX_KO_ID = 1003;

    private static DamageDeciderManager _instance;

    public static DamageDeciderManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DamageDeciderManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The boxer whose punch landed last.
    /// </summary>
    public BoxerState CurrentAttackBoxer { get; private set; }

    /// <summary>
    /// Where the last punch landed.
    /// </summary>
    public Vector3 CurrentAttackPos { get; private set; }

    /// <summary>
    /// Only while the battle is on, only the other boxer's head, body or dodge box, and only the
    /// first zone the fist touches in a punch.
    /// </summary>
    public void DecideHit(HitTriggerComponet fist, HitTriggerComponet target)
    {
        string tag = target.HitTags;
        if (tag != HitTags.HitBox_Head && tag != HitTags.HitBox_Body && tag != HitTags.HitBox_Dodge)
        {
            return;
        }
        BoxerState attacker = fist.Character.GetComponent<BoxerState>();
        if (target.Character == fist.Character || !CompetitionManager.Instance.IsBattle || !attacker.Land(fist))
        {
            return;
        }
        BoxerState defender = target.Character.GetComponent<BoxerState>();
        AttackType attackType = attacker.CurAttackType;
        CurrentAttackBoxer = attacker;
        CurrentAttackPos = target.transform.position;
        ScoreCalculManager score = ScoreCalculManager.Instance;
        if (tag == HitTags.HitBox_Dodge)
        {
            score.Add(defender.BoxerCode, d => { d.DodgeSuccessCount++; d.Score += GameConfig.NORMAL_GET_SCORE; });
            return;
        }
        if (defender.IsGuard)
        {
            float guardCost = attacker.Strength * GameConfig.ENDURANCE_GUARD_RESPONSE_COST_COFF;
            if (defender.CurStamina >= guardCost)
            {
                defender.GuardResponse(attackType, guardCost);
                score.Add(defender.BoxerCode, d => { d.GuardSuccesCount++; d.Score += GameConfig.NORMAL_GET_SCORE; });
                FxControlManager.Instance.PlayFx(FX_GUARD_ID, CurrentAttackPos);
                return;
            }
            score.Add(attacker.BoxerCode, d => d.DisruptingCount++);
        }
        float coefficent = attackType <= AttackType.CrossRight ? GameConfig.DAMAGE_CROSS_CONEFFICENT
            : attackType <= AttackType.HookRight ? GameConfig.DAMAGE_HOOK_CONEFFICENT : GameConfig.DAMAGE_UPHOOK_CONEFFICENT;
        float weight = attacker.CurPunchSpeed == PunchSpeedType.Normal ? GameConfig.ENOUGH_STAMINA_ATTACK_WEIGHT : GameConfig.NO_STAMINA_ATTACK_WEIGHT;
        int points = attackType >= AttackType.UpHookLeft ? GameConfig.SPECIAL_GET_SCORE : GameConfig.NORMAL_GET_SCORE;
        score.Add(attacker.BoxerCode, d => { d.HitCount++; d.Score += points; });
        FxControlManager.Instance.PlayFx(FX_HIT_ID, CurrentAttackPos);
        defender.Hurt(attacker.Strength * coefficent * weight, attackType);
        if (defender.CurHp <= 0)
        {
            CompetitionManager.Instance.BoxerKnockDown(defender);
        }
    }
}
