/*
 * Builds random seat and win-count assignments for championship rounds 0 to 3, each round filling
 * its own range of seat codes: 2, then 3 to 4, 5 to 8 and 9 to 16. Win counts are drawn in pairs
 * from small pools without replacement, so the two seats sharing a pool get both of its values in
 * random order. Any other round number yields an empty list.
 */
using System.Collections.Generic;

public class RandomChampionShipClubConfig
{
    /// <summary>
    /// Seat number that this win count applies to.
    /// </summary>
    public int SeatCode;
    /// <summary>
    /// Number of wins assigned to the seat.
    /// </summary>
    public int WinTimes;
    public RandomChampionShipClubConfig(int seatCode, int winTimes)
    {
        SeatCode = seatCode;
        WinTimes = winTimes;
    }
    /// <summary>
    /// 按锦标赛编号随机生成俱乐部的席位与胜场配置
    /// </summary>
    /// <param name="championShipNum"></param>
    /// <returns></returns>
    public static List<RandomChampionShipClubConfig> GetConfig(int championShipNum)
    {
        List<RandomChampionShipClubConfig> configs = new List<RandomChampionShipClubConfig>();
        // Round 0 has one fixed entry: seat 2 with 0 wins.
        if (championShipNum == 0)
        {
            RandomChampionShipClubConfig config2 = new RandomChampionShipClubConfig(2, 0);
            configs.Add(config2);
        }
        else if (championShipNum == 1)
        {
            List<int> winList1 = new List<int> { 0, 1 };
            // Both names refer to the same list, so removing a drawn value leaves only the other
            // one for seat 4; e.g. drawing 1 gives seat 3 one win and seat 4 zero.
            List<int> winList2 = winList1;
            RandomChampionShipClubConfig config3 = new RandomChampionShipClubConfig(3, UtilsTools.RandomObjectFormList(winList2));
            winList2.Remove(config3.WinTimes);
            RandomChampionShipClubConfig config4 = new RandomChampionShipClubConfig(4, UtilsTools.RandomObjectFormList(winList2));
            winList2.Remove(config4.WinTimes);
            configs.Add(config3);
            configs.Add(config4);
        }
        else if (championShipNum == 2)
        {
            List<int> winList1 = new List<int> { 0, 1 };
            List<int> winList2 = new List<int> { 0, 2 };
            List<List<int>> totalList = new List<List<int>>();
            totalList.Add(winList1);
            totalList.Add(winList2);
            List<int> randomList1 = UtilsTools.RandomObjectFormList(totalList);
            // List<int> keeps reference equality, so Remove takes out exactly the pool that was
            // drawn, leaving the other pool for seats 7 and 8.
            totalList.Remove(randomList1);
            int num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config5 = new RandomChampionShipClubConfig(5, num1);
            configs.Add(config5);
            num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config6 = new RandomChampionShipClubConfig(6, num1);
            configs.Add(config6);
            // Only one pool remains at this point, so seats 7 and 8 always get the pool not used
            // by seats 5 and 6; e.g. if seats 5 and 6 drew from {0, 2}, seats 7 and 8 get 0 and 1.
            randomList1 = UtilsTools.RandomObjectFormList(totalList);
            num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config7 = new RandomChampionShipClubConfig(7, num1);
            configs.Add(config7);
            num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config8 = new RandomChampionShipClubConfig(8, num1);
            configs.Add(config8);
        }
        else if (championShipNum == 3)
        {
            List<int> winList1 = new List<int> { 0, 1 };
            List<int> findOutWinList1 = new List<int> { 0, 2 };
            List<int> winList2 = new List<int> { 0, 1 };
            List<int> findOutWinList2 = new List<int> { 0, 3 };
            List<List<int>> totalList1 = new List<List<int>>();
            List<List<int>> totalList2 = new List<List<int>>();
            totalList1.Add(winList1);
            totalList1.Add(findOutWinList1);

            totalList2.Add(winList2);
            totalList2.Add(findOutWinList2);
            // Range with int bounds excludes the maximum, so this is a fifty-fifty choice between
            // 0 and 1; on 0 the two groups swap, and seats 9 to 12 use the {0, 3} group instead of
            // the {0, 2} group.
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                List<List<int>> swapList = new List<List<int>>();
                swapList = totalList1;
                totalList1 = totalList2;
                totalList2 = swapList;
            }

            // Seats 9 and 10 take one pool of the first group and seats 11 and 12 take the other,
            // because the drawn pool is removed here.
            List<int> randomList1 = UtilsTools.RandomObjectFormList(totalList1);
            totalList1.Remove(randomList1);
            int num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config9 = new RandomChampionShipClubConfig(9, num1);
            configs.Add(config9);
            num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config10 = new RandomChampionShipClubConfig(10, num1);
            configs.Add(config10);

            //随机 11  12
            randomList1 = UtilsTools.RandomObjectFormList(totalList1);
            // Both pools hold 0 and 1 in some cases, yet reference equality still removes the
            // drawn list itself and not an equal-looking one.
            totalList1.Remove(randomList1);
            num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config11 = new RandomChampionShipClubConfig(11, num1);
            configs.Add(config11);
            num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config12 = new RandomChampionShipClubConfig(12, num1);
            configs.Add(config12);

            //随机 13 14
            randomList1 = UtilsTools.RandomObjectFormList(totalList2);
            // Seats 13 to 16 split the second group in the same way, e.g. 13 and 14 get 0 and 3
            // while 15 and 16 get 0 and 1.
            totalList2.Remove(randomList1);
            num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config13 = new RandomChampionShipClubConfig(13, num1);
            configs.Add(config13);
            num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config14 = new RandomChampionShipClubConfig(14, num1);
            configs.Add(config14);

            //随机 15 16
            randomList1 = UtilsTools.RandomObjectFormList(totalList2);
            totalList2.Remove(randomList1);
            num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config15 = new RandomChampionShipClubConfig(15, num1);
            configs.Add(config15);
            num1 = UtilsTools.RandomObjectFormList(randomList1);
            randomList1.Remove(num1);
            RandomChampionShipClubConfig config16 = new RandomChampionShipClubConfig(16, num1);
            configs.Add(config16);
        }

        // Round numbers outside 0 to 3 fall through to here with no entries.
        return configs;
    }
}
