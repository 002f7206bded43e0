public enum CompetitionType
{
    /// <summary>
    /// Practice is 0, so an unset CompetitionType reads as Practice.
    /// </summary>
    Practice=0,//陪练
    General =1//普通
}
