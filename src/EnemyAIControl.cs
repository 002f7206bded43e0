/*
 * Drives an enemy boxer by queuing commands into the InputCommond on its own GameObject, chosen by
 * weighted random rolls. Commands come from two paths. On its own, Update counts down a think time
 * and runs ActiveSendCommondLogic each time it expires. When the player's InputCommond raises
 * OnDisposeCommondEvent, DoForPlayerDisposeCommond may answer with a response pick and restart the
 * countdown. Init or SetAiDifficultyConfig turns the Active and attack weights into cumulative
 * thresholds, and Update does nothing until Init has run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyAIControl : MonoBehaviour
{
    public delegate void OnPlayerDisposeCommond();
    public OnPlayerDisposeCommond WhenPlayerDisposeCommondCallBack;

    /// <summary>
    /// These Active weights start as raw shares, but InitActiveModeWeight rewrites Guard, Dodge and
    /// InActive into cumulative upper bounds, so after init they no longer hold the values set
    /// here.
    /// </summary>
    public int ActiveAttackWeight = 70;
    public int ActiveGuardWeight = 30;
    public int ActiveDodgeWeight = 20;

    public int ActiveInActiveWeight = 50;
    /// <summary>
    /// Computed sum of the four raw Active weights; it is the exclusive upper end of the active
    /// roll.
    /// </summary>
    public int ActiveModeTotleWeight = 0;

    /// <summary>
    /// Scratch thresholds rebuilt on every response call from the Response weights, which
    /// themselves always stay raw.
    /// </summary>
    private int _tempResponseAttackWeight;

    private int _tempResponseGuardWeight;

    private int _tempResponseDodgeWeight;

    private int _tempResponseInActiveWeight;

    public int ResponseAttackWeight = 30;
    public int ResponseGuardWeight = 50;

    public int ResponseDodgeWeight = 50;

    public int ResponseInActiveWeight = 20;

    /// <summary>
    /// Percent chance, from 0 to 100, that a player command gets a response at all.
    /// </summary>
    [Range(0, 100)]
    public int ResponsePlayerProbability = 40;

    /// <summary>
    /// Attack-type shares; InitAttackWeight rewrites Hook and UpHook into cumulative bounds and
    /// fills AttackTotalWeight.
    /// </summary>
    public int CrossAttackWeight = 45;
    public int HookAttackWeight = 40;

    public int UpHookWeightWeight = 15;
    public int AttackTotalWeight = 0;

    /// <summary>
    /// Seconds between active decisions, rolled anew after each decision or response.
    /// </summary>
    public const float THINK_TIME_MIN = 0.5f;
    public const float THINK_TIME_MAX = 1.5f;
    public delegate void CoroutineCallBack();

    private InputCommond _inputCommond;
    public InputCommond PlayerInputCommond;

    /// <summary>
    /// Starts at 0, so the first Update after Init already drops below zero and acts at once.
    /// </summary>
    public float CurThinkTime = 0;

    private bool _isInit = false;

    /// <summary>
    /// Run this once; it subscribes to the player's events and builds the thresholds, and the ready
    /// flag is set last so Update waits for all of it.
    /// </summary>
    public void Init(InputCommond playerInputCommond)
    {
        PlayerInputCommond = playerInputCommond;
        _inputCommond = transform.GetComponent<InputCommond>();
        // From here each command the player's InputCommond disposes reaches
        // DoForPlayerDisposeCommond.
        PlayerInputCommond.OnDisposeCommondEvent += DoForPlayerDisposeCommond;
        InitActiveModeWeight();
        InitAttackWeight();

        _isInit = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (!_isInit)
        {
            return;
        }
        CurThinkTime -= Time.deltaTime;
        if (CurThinkTime < 0)
        {
            ActiveSendCommondLogic();
            // Rolling a fresh time only after acting keeps decisions at least THINK_TIME_MIN
            // apart.
            CurThinkTime = RandomNewThinkTime();
        }
    }

    /// <summary>
    /// Every raw weight is reassigned before the rebuild, because the Init methods read these
    /// fields and overwrite them with cumulative values.
    /// </summary>
    public void SetAiDifficultyConfig(EnemyAiContent content)
    {
        ActiveAttackWeight = content.ActiveAttackWeight;
        ActiveDodgeWeight = content.ActiveDodgeWeight;
        ActiveGuardWeight = content.ActiveGuardWeight;
        ActiveInActiveWeight = content.ActiveInActiveWeight;
        
        ResponsePlayerProbability = content.ResponsePlayerProbability;
        ResponseAttackWeight = content.ResponseAttackWeight;
        ResponseDodgeWeight = content.ResponseDodgeWeight;
        ResponseGuardWeight = content.ResponseGuardWeight;
        ResponseInActiveWeight = content.ResponseInActiveWeight;

        CrossAttackWeight = content.CrossAttackWeight;
        HookAttackWeight = content.HookAttackWeight;
        UpHookWeightWeight = content.UpHookWeightWeight;

        InitActiveModeWeight();
        InitAttackWeight();
    }
    // Active Logic of AI
    private void ActiveSendCommondLogic()
    {
        // With the defaults 70, 30, 20 and 50 the total is 170 and the bounds are 70, 100 and 120:
        // v below 70 attacks, 70 to 99 guards, 100 to 119 dodges, 120 to 169 idles.
        int v = UnityEngine.Random.Range(0,ActiveModeTotleWeight);
        if (v >= 0 && v < ActiveAttackWeight)
        {
            AIRandomAttack();
        }
        else if (v >= ActiveAttackWeight && v < ActiveGuardWeight)
        {
            AIOpenGuard();
            // The guard is opened now and closed by a coroutine 2 to 5 seconds later.
            AICloseGuard(2f,5f);
        }
        else if (v >= ActiveGuardWeight && v < ActiveDodgeWeight)
        {
            AIDodge();
        }
        else
        {
            return;
        }
    }
    // Init Weight for 4 choose of  active logic
    private void InitActiveModeWeight()
    {
        // The total is taken before the shifts below, which would otherwise be counted twice.
        ActiveModeTotleWeight = ActiveAttackWeight + ActiveGuardWeight + ActiveDodgeWeight + ActiveInActiveWeight;
        ActiveGuardWeight += ActiveAttackWeight;
        ActiveDodgeWeight += ActiveGuardWeight;
        ActiveInActiveWeight += ActiveDodgeWeight;
    }

    /// <summary>
    /// Handles the player's disposed commands after the NeedResponse roll passes. Attacks and guard
    /// changes can trigger a counter; a dodge only resets the timer. Any handled case delays the
    /// next active decision by a new think time, and other command types do nothing.
    /// </summary>
    private void DoForPlayerDisposeCommond(CommondType commondType)
    {
        if (!NeedResponse())
        {
            return;
        }
        switch (commondType)
        {
            case CommondType.CrossLeft:
            case CommondType.HookLeft:
            case CommondType.UpHookLeft:
            case CommondType.CrossRight:
            case CommondType.HookRight:
            case CommondType.UpHookRight:
                ResponseAttackLogic();
                CurThinkTime = RandomNewThinkTime();
                break;
            case CommondType.Dodge:
                CurThinkTime = RandomNewThinkTime();
                break;
            case CommondType.GuardClose:
                ResponseGuardLogic();
                CurThinkTime = RandomNewThinkTime();
                break;
            case CommondType.GuardOpen:
                ResponseGuardLogic();
                CurThinkTime = RandomNewThinkTime();
                break;
        }
    }
    //判断是不是需要响应
    private bool NeedResponse()
    {
        // With 40, v is 0 to 99, so 40 of the 100 values pass; 0 never passes and 100 always does.
        if (UnityEngine.Random.Range(0, 100) < ResponsePlayerProbability)
        {
            return true;
        }
        return false;
    }

    private void ResponseAttackLogic()
    {
        // With the defaults 30, 50, 50 and 20, the total is 150 and the bounds are 30, 80 and 130:
        // attack, guard, dodge, then 130 to 149 idles.
        int totalWeight = ResponseAttackWeight+ ResponseGuardWeight+ ResponseDodgeWeight+ ResponseInActiveWeight;
        _tempResponseAttackWeight = ResponseAttackWeight;
        _tempResponseGuardWeight = _tempResponseAttackWeight + ResponseGuardWeight;
        _tempResponseDodgeWeight = _tempResponseGuardWeight + ResponseDodgeWeight ;
        _tempResponseInActiveWeight = _tempResponseDodgeWeight + ResponseInActiveWeight;
        int v = Random.Range(0, totalWeight);
        if (v >= 0 && v < _tempResponseAttackWeight)
        {
            AIRandomAttack();
        }
        else if (v >= _tempResponseAttackWeight && v < _tempResponseGuardWeight)
        {
            AIOpenGuard();
            AICloseGuard(2f, 5f);
        }
        else if (v >= _tempResponseGuardWeight && v < _tempResponseDodgeWeight)
        {
            AIDodge();
        }
        else
        {
            return;
        }
    }

    private void ResponseGuardLogic()
    {
        // A guard change can only be answered by an attack or by nothing; with 30 and 20, v below
        // 30 of 50 attacks, a 60 percent chance.
        int totalWeight =ResponseAttackWeight+ ResponseInActiveWeight;
        _tempResponseAttackWeight = ResponseAttackWeight;
        _tempResponseInActiveWeight = _tempResponseAttackWeight + ResponseInActiveWeight;

        int v = Random.Range(0, totalWeight);
        if (v >= 0 && v < _tempResponseAttackWeight)
        {
            AIRandomAttack();
        }
        else
        {
            return;
        }
    }
    //攻击权重
    private void AIRandomAttack()
    {
        // With the defaults 45, 40 and 15, the total is 100 and the bounds are 45 and 85: cross
        // below 45, hook 45 to 84, uppercut 85 to 99, and each side is a coin flip.
        int v = UnityEngine.Random.Range(0, AttackTotalWeight);
        if (v >= 0 && v < CrossAttackWeight)
        {
            if (RandomChooseFirst())
            {
                _inputCommond.AddInputCommond(CommondType.CrossLeft);
            }
            else
            {
                _inputCommond.AddInputCommond(CommondType.CrossRight);
            }
        }
        else if (v >= CrossAttackWeight && v < HookAttackWeight)
        {
            if (RandomChooseFirst())
            {
                _inputCommond.AddInputCommond(CommondType.HookLeft);
            }
            else
            {
                _inputCommond.AddInputCommond(CommondType.HookRight);
            }
        }
        else if (v >= HookAttackWeight && v < UpHookWeightWeight)
        {
            if (RandomChooseFirst())
            {
                _inputCommond.AddInputCommond(CommondType.UpHookLeft);
            }
            else
            {
                _inputCommond.AddInputCommond(CommondType.UpHookRight);
            }
        }
    }
    //攻击权重初始化
    private void InitAttackWeight()
    {
        // The total is summed from the raw values before Hook and UpHook become cumulative.
        AttackTotalWeight = CrossAttackWeight + HookAttackWeight + UpHookWeightWeight;
        HookAttackWeight += CrossAttackWeight;
        UpHookWeightWeight += HookAttackWeight;
    }

    private void AIDodge()
    {
        _inputCommond.AddInputCommond(CommondType.Dodge);
    }

    private void AIOpenGuard()
    {
        _inputCommond.AddInputCommond(CommondType.GuardOpen);
    }

    private void AICloseGuard()
    {
        if (_inputCommond.CommondGuardIsVisble)
        {
            _inputCommond.AddInputCommond(CommondType.GuardClose);
        }
    }
    private void AICloseGuard(float waitTImeMin, float waitTimeMax)
    {
        // The coroutine runs on this MonoBehaviour, so it ends if the component is destroyed or
        // its object deactivated before the wait is over.
        StartCoroutine(WaitToCloseGuard(waitTImeMin, waitTimeMax));
    }

    private IEnumerator WaitToCloseGuard(float waitTImeMin, float waitTimeMax)
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(waitTImeMin, waitTimeMax));
        // The guard is checked again after the wait, since it may already have closed.
        if (_inputCommond.CommondGuardIsVisble)
        {
            _inputCommond.AddInputCommond(CommondType.GuardClose);
        }
    }

    private float RandomNewThinkTime()
    {
        // The float overload of Random.Range includes both ends, so any time from 0.5 to 1.5
        // seconds is possible.
        return Random.Range(THINK_TIME_MIN, THINK_TIME_MAX);
    }

    private bool RandomChooseFirst()
    {
        // The int overload excludes its upper end, so this yields 0 or 1, an even chance.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            return true;
        }
        return false;
    }
}
