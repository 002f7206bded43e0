/*
 * Parses one tab-split row of the EnemyAi table. Column 0 is the Id, column 1 is skipped, and
 * columns 2 to 15 fill the score range and then the weights in field order. Each cell goes through
 * int.Parse, so an empty or non-numeric cell throws and stops the whole table's load in
 * ContentManager.
 */
using System.Collections.Generic;

/// <summary>
/// An AI difficulty for club scores RankRangeMin..RankRangeMax (both inclusive), with the weights
/// EnemyAIControl.SetAiDifficultyConfig copies. Id 1000 is the guide AI, outside every score range.
/// </summary>
public class EnemyAiContent : BaseContent
{
    public int RankRangeMin;
    public int RankRangeMax;
    public int ActiveAttackWeight;
    public int ActiveGuardWeight;
    public int ActiveDodgeWeight;
    public int ActiveInActiveWeight;
    public int ResponsePlayerProbability;
    public int ResponseAttackWeight;
    public int ResponseGuardWeight;
    public int ResponseDodgeWeight;
    public int ResponseInActiveWeight;
    public int CrossAttackWeight;
    public int HookAttackWeight;
    public int UpHookWeightWeight;

    /// <summary>
    /// A row needs at least 16 cells, because a shorter one makes rowData[15] throw an
    /// index-out-of-range exception.
    /// </summary>
    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        RankRangeMin = int.Parse(rowData[2]);
        RankRangeMax = int.Parse(rowData[3]);
        ActiveAttackWeight = int.Parse(rowData[4]);
        ActiveGuardWeight = int.Parse(rowData[5]);
        ActiveDodgeWeight = int.Parse(rowData[6]);
        ActiveInActiveWeight = int.Parse(rowData[7]);
        ResponsePlayerProbability = int.Parse(rowData[8]);
        ResponseAttackWeight = int.Parse(rowData[9]);
        ResponseGuardWeight = int.Parse(rowData[10]);
        ResponseDodgeWeight = int.Parse(rowData[11]);
        ResponseInActiveWeight = int.Parse(rowData[12]);
        CrossAttackWeight = int.Parse(rowData[13]);
        HookAttackWeight = int.Parse(rowData[14]);
        UpHookWeightWeight = int.Parse(rowData[15]);
    }
}
