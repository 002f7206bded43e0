/*
 * Checks the fight's rules in practice matches (fee 0) whose red AI FightPlay turns off, so only
 * key presses move either boxer. Each test builds a fresh club, starts a match, presses keys
 * through Play and compares HP, stamina, boxer state and ScoreCalculManager totals with values
 * derived from GameConfig. Blue throws a cross with W, a hook with R and an uppercut with Y; red
 * punches with U and guards with L. Punch measures damage as an HP difference, and Total reads
 * whole-match totals by boxer code.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the fight rests on, played with keys in a match whose AI boxer is off: damage,
/// guard, dodge, stamina, the points decision and the match statistics.
/// </summary>
public class FightRuleTests
{
    private static ScoreData Total(BoxerState boxer)
    {
        return ScoreCalculManager.Instance.GetTotalScoreData(boxer.BoxerCode);
    }

    // A punch by key and the damage it did to the other boxer.
    private static float Punch(KeyCode key, BoxerState target)
    {
        // Damage is HP before minus HP after, with 1.5 seconds of play after the press so the
        // punch has landed; a blocked or dodged punch gives 0.
        float hp = target.CurHp;
        Play.Key(key, 1.5f);
        return hp - target.CurHp;
    }

    [Fact]
    public void PunchDamageGrowsFromCrossToUppercutAndFallsWithoutStamina()
    {
        FightPlay.MakeClub();
        FightPlay.StartMatch(0);
        BoxerState blue = FightPlay.Blue;
        BoxerState red = FightPlay.Red;
        // A hook does the attacker's Strength times the hook coefficient, compared to 3 decimal
        // places; strength 100 and a coefficient of 0.3 would give 30.
        Assert.Equal(blue.Strength * GameConfig.DAMAGE_HOOK_CONEFFICENT, Punch(KeyCode.R, red), 3);
        Assert.Equal(blue.Strength * GameConfig.DAMAGE_UPHOOK_CONEFFICENT, Punch(KeyCode.Y, red), 3);
        // The uppercut is the punch that scores SPECIAL_GET_SCORE, and the hook scores
        // NORMAL_GET_SCORE.
        Assert.Equal(GameConfig.NORMAL_GET_SCORE + GameConfig.SPECIAL_GET_SCORE, Total(blue).Score);
        Assert.Equal(blue.MaxStamina - GameConfig.ENDURANCE_HOOK_COST - GameConfig.ENDURANCE_UPHOOK_COST, blue.CurStamina);

        // Punches thrown with less stamina than they cost are weak.
        while (blue.CurStamina >= GameConfig.ENDURANCE_CROSS_COST)
        {
            Play.Key(KeyCode.R, 1.5f);
        }
        // A cross thrown short of stamina has its damage multiplied by NO_STAMINA_ATTACK_WEIGHT
        // and its speed set to Weak, and stamina stops at 0 instead of going below.
        Assert.Equal(blue.Strength * GameConfig.DAMAGE_CROSS_CONEFFICENT * GameConfig.NO_STAMINA_ATTACK_WEIGHT, Punch(KeyCode.W, red), 3);
        Assert.Equal(PunchSpeedType.Weak, blue.CurPunchSpeed);
        Assert.Equal(0, blue.CurStamina);
    }

    [Fact]
    public void GuardBlocksForStaminaUntilTooLittleIsLeftThenBreaks()
    {
        FightPlay.MakeClub();
        FightPlay.StartMatch(0);
        BoxerState blue = FightPlay.Blue;
        BoxerState red = FightPlay.Red;
        // L is held and never released, so red keeps its guard up for the whole test.
        Host.Hold(KeyCode.L);
        Play.Run(0.2f);
        Assert.True(red.IsGuard);
        float stamina = red.CurStamina;
        Assert.Equal(0, Punch(KeyCode.W, red));
        // A block costs the guard the attacker's Strength times
        // ENDURANCE_GUARD_RESPONSE_COST_COFF; strength 100 with a coefficient of 0.1 would cost 10
        // stamina per block.
        float cost = blue.Strength * GameConfig.ENDURANCE_GUARD_RESPONSE_COST_COFF;
        Assert.Equal(stamina - cost, red.CurStamina, 3);
        // A block counts as a guard success and scores NORMAL_GET_SCORE for the blocker, while the
        // attacker gets no hit.
        Assert.Equal(1, Total(red).GuardSuccesCount);
        Assert.Equal(GameConfig.NORMAL_GET_SCORE, Total(red).Score);
        Assert.Equal(0, Total(blue).HitCount);
        FxObject fx = FxControlManager.Instance.transform.GetChild(0).GetComponent<FxObject>();
        Assert.Equal(DamageDeciderManager.FX_GUARD_ID, fx.ID);

        // Blocks go on while red still has one full guard cost of stamina, at most 40 times, and
        // each one must do no damage.
        for (int i = 0; i < 40 && red.CurStamina >= cost; i++)
        {
            Assert.Equal(0, Punch(KeyCode.W, red));
        }
        Assert.True(red.IsGuard);
        // With too little stamina the guard is still up but breaks: the punch hurts and counts for
        // blue as one disrupting and one hit.
        Assert.True(Punch(KeyCode.W, red) > 0);
        Assert.Equal(1, Total(blue).DisruptingCount);
        Assert.Equal(1, Total(blue).HitCount);
    }

    [Fact]
    public void DodgeLetsPunchPassAndScoresForTheDodger()
    {
        FightPlay.MakeClub();
        FightPlay.StartMatch(0);
        BoxerState blue = FightPlay.Blue;
        float hp = blue.CurHp;
        // Red's punch and blue's dodge are pressed together, so the dodge meets the punch.
        Host.Press(KeyCode.U);
        Host.Press(KeyCode.X);
        Play.Run(1.5f);
        Assert.Equal(hp, blue.CurHp);
        Assert.Equal(blue.MaxStamina - GameConfig.ENDURANCE_DODGE_COST, blue.CurStamina);
        Assert.Equal(1, Total(blue).DodgeSuccessCount);
        Assert.Equal(GameConfig.NORMAL_GET_SCORE, Total(blue).Score);
        Assert.Equal(1, Total(FightPlay.Red).PunchCount);
        Assert.Equal(0, Total(FightPlay.Red).HitCount);
    }

    [Fact]
    public void StaminaComesBackAfterAWaitLongerWhenEmpty()
    {
        FightPlay.MakeClub();
        FightPlay.StartMatch(0);
        BoxerState blue = FightPlay.Blue;
        float step = blue.MaxStamina / 10;
        // 1.8 seconds after a hook nothing has come back; 0.3 seconds later one tenth of the
        // maximum has, and within the next second a second tenth.
        Play.Key(KeyCode.R, 1.8f);
        Assert.Equal(blue.MaxStamina - GameConfig.ENDURANCE_HOOK_COST, blue.CurStamina);
        Play.Run(0.3f);
        Assert.Equal(blue.MaxStamina - GameConfig.ENDURANCE_HOOK_COST + step, blue.CurStamina);
        Play.Run(1);
        Assert.Equal(blue.MaxStamina - GameConfig.ENDURANCE_HOOK_COST + 2 * step, blue.CurStamina);

        while (blue.CurStamina > 0)
        {
            Play.Key(KeyCode.R, 1.5f);
        }
        // The last drain punch has already had 1.5 seconds, so this run ends 0.2 seconds short of
        // RECOVRY_STAMINA_EMPTY_WAIT_TIME after that press, and the next 0.3 seconds end 0.1 past
        // it.
        Play.Run(GameConfig.RECOVRY_STAMINA_EMPTY_WAIT_TIME - 1.7f);
        Assert.Equal(0, blue.CurStamina);
        Play.Run(0.3f);
        Assert.Equal(step, blue.CurStamina);
    }

    [Fact]
    public void BoxerValuesStopAtTheMaximum()
    {
        FightPlay.MakeClub();
        SaveDataManager save = SaveDataManager.Instance;
        save.OwnBoxer(1008);
        save.SetCurBoxer(1008);
        save.OwnShort(1006);
        save.SetShortForCurBoxer(1006);
        PlayerDataManager.Instance.LeaseSuccess();
        FightPlay.StartMatch(0);
        // 340 + 150 + 20 strength is over the cap; 350 + 60 vitality is not.
        Assert.Equal(GameConfig.MAX_PROPERTY_VALUE, FightPlay.Blue.Strength);
        Assert.Equal(410, FightPlay.Blue.MaxHp);
    }

    [Fact]
    public void PointsDecideAfterTheLastRoundAndEqualPointsGoToMoreHpLeft()
    {
        FightPlay.MakeClub();
        CompetitionManager match = null;
        // The blue scores one more point but has less HP left; then the points are equal.
        for (int i = 0; i < 2; i++)
        {
            FightPlay.StartMatch(0);
            match = CompetitionManager.Instance;
            // In the first match only blue lands a cross; in the second, red also lands one with
            // U, so the points are equal.
            Play.Key(KeyCode.W, 1.5f);
            if (i == 1)
            {
                Play.Key(KeyCode.U, 1.5f);
            }
            // Two calls take round 1 on to the last round, so MAX_ROUND is expected to be 3.
            match.ReloadNextRound();
            match.ReloadNextRound();
            FightPlay.Blue.CurHp = FightPlay.Blue.MaxHp * 0.4f;
            FightPlay.Red.CurHp = FightPlay.Red.MaxHp * 0.5f;
            Assert.Equal(CompetitionManager.MAX_ROUND, match.CurRound);
            // When the last round's clock ends, the match is decided on points, not by KO. Blue
            // wins only the first match, where it has the extra point, since red has more HP left
            // in both.
            match.CountDownOver();
            Assert.True(match.IsFinish);
            Assert.False(match.IsKoFinish);
            Assert.Equal(i == 0, match.IsBlueWin);
        }
        // The second match was a loss for blue, so the result shows text 1008013, the losing text
        // in FightTests.
        Play.Run(8);
        Assert.Contains("Txt_Result  Text \"" + LanguageManager.Instance.GetValue(1008013) + "\"", Play.Screen);
    }

    [Fact]
    public void MatchTotalsCountEachPunchAndPressesWaitOnlyDuringAPunch()
    {
        FightPlay.MakeClub();
        FightPlay.StartMatch(0);
        int blue = FightPlay.Blue.BoxerCode;
        ScoreCalculManager scores = ScoreCalculManager.Instance;
        Play.Key(KeyCode.W, 1.5f);
        Play.Key(KeyCode.W, 1.5f);
        Play.Key(KeyCode.Y, 1.5f);
        // All three punches are counted as thrown and as landed; the two crosses score normal
        // points and the uppercut scores special points.
        Assert.Equal(3, scores.GetTotalScoreData(blue).PunchCount);
        Assert.Equal(3, scores.GetTotalScoreData(blue).HitCount);
        Assert.Equal(2 * GameConfig.NORMAL_GET_SCORE + GameConfig.SPECIAL_GET_SCORE, scores.GetTotalScoreData(blue).Score);

        // During a punch two more presses wait and the rest are dropped; while the battle is off
        // keys do nothing.
        FightPlay.StartMatch(0);
        Assert.Equal(0, scores.GetTotalScoreData(blue).PunchCount);
        // Four presses 0.1 seconds apart all fall within the first punch. That punch and the two
        // presses that wait are thrown, and the fourth is dropped, which gives 3.
        for (int i = 0; i < 4; i++)
        {
            Play.Key(KeyCode.W, 0.1f);
        }
        Play.Run(3);
        Assert.Equal(3, scores.GetTotalScoreData(blue).PunchCount);
        // With the battle switched off a press throws nothing, so the count stays at 3.
        CompetitionManager.Instance.SwitchBattle(false);
        Play.Key(KeyCode.W, 1);
        Assert.Equal(3, scores.GetTotalScoreData(blue).PunchCount);
    }
}
