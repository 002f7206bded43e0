using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every config table, read from Resources/Config on first use. A table is tab-separated text, a
/// header line, then one row a line; each row becomes a content keyed by its Id, in table order.
/// </summary>
public class ContentManager
{
    private static ContentManager _instance;

    /// <summary>
    /// Made, with every table loaded, on first use.
    /// </summary>
    public static ContentManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ContentManager();
            }
            return _instance;
        }
    }

    public Dictionary<int, BoxerContent> DicBoxerContents = Load<BoxerContent>("Boxer");
    public Dictionary<int, GloveContent> DicGlovesContents = Load<GloveContent>("Glove");
    public Dictionary<int, ShortContent> DicShortsContents = Load<ShortContent>("Short");
    public Dictionary<int, ItemContent> DicItemContents = Load<ItemContent>("Item");
    public Dictionary<int, ClubContent> DicClubContents = Load<ClubContent>("Club");
    public Dictionary<int, ClubExpContent> DicClubExpContents = Load<ClubExpContent>("ClubExp");
    public Dictionary<int, ClubCreateConfigContent> DicClubCreateConfigContents = Load<ClubCreateConfigContent>("ClubCreateConfig");
    public Dictionary<int, EnemyAiContent> DicEnemyAiContents = Load<EnemyAiContent>("EnemyAi");
    public Dictionary<int, EnemyClubCreateContent> DicEnemyClubCreateContents = Load<EnemyClubCreateContent>("EnemyClubCreate");
    public Dictionary<int, EnemyNameContent> DicEnemyNameContents = Load<EnemyNameContent>("EnemyName");
    public Dictionary<int, EnemyPropertyContenet> DicEnemyPropertyContenets = Load<EnemyPropertyContenet>("EnemyProperty");
    public Dictionary<int, RankScoreAwardContent> DicRankScoreAwardContents = Load<RankScoreAwardContent>("RankScoreAward");
    public Dictionary<int, AwardListContent> DicAwardListContents = Load<AwardListContent>("AwardList");
    public Dictionary<int, CompetitionCostContent> DicCompetitionCostContents = Load<CompetitionCostContent>("CompetitionCost");
    public Dictionary<int, AlneNorPayProductContent> AlneNorProducts = Load<AlneNorPayProductContent>("AlneNorProduct");
    public Dictionary<int, DayInfoConfigContent> DicDayInfoConfigContents = Load<DayInfoConfigContent>("DayInfoConfig");
    public Dictionary<int, FxConfigContent> DicFxConfigContents = Load<FxConfigContent>("FxConfig");
    public Dictionary<int, LanguageContent> DicLanguageContents = Load<LanguageContent>("Language");

    /// <summary>
    /// Reads Resources/Config/name; blank lines are skipped, and a bad row throws.
    /// </summary>
    private static Dictionary<int, T> Load<T>(string name) where T : BaseContent, new()
    {
        Dictionary<int, T> dic = new Dictionary<int, T>();
        string[] lines = Resources.Load<TextAsset>("Config/" + name).text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            string line = lines[i].TrimEnd('\r');
            if (line.Length == 0)
            {
                continue;
            }
            T content = new T();
            content.FormatTxtData(new List<string>(line.Split('\t')));
            dic.Add(content.Id, content);
        }
        return dic;
    }

    /// <summary>
    /// The table's rows as a new list, in table order.
    /// </summary>
    public List<T> DataToList<T>(Dictionary<int, T> dic)
    {
        return new List<T>(dic.Values);
    }

    /// <summary>
    /// The row with this id, or null when the table has none.
    /// </summary>
    public T FindContent<T>(int id, Dictionary<int, T> dic)
    {
        T content;
        dic.TryGetValue(id, out content);
        return content;
    }
}
