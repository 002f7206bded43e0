using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The shipped tables as ContentManager and LanguageManager read them: whole, covering every
/// score and level the game reaches, and every text the code asks for in both languages.
/// </summary>
public class ContentTests
{
    [Fact]
    public void EveryRowOfEveryTableLoads()
    {
        Play.Reset();
        int rows = 0;
        foreach (string file in Directory.GetFiles(Path.Combine(Host.DataPath, "Config"), "*.txt"))
        {
            string[] lines = File.ReadAllLines(file).Where(l => l.Length > 0).ToArray();
            int columns = lines[0].Split('\t').Length;
            Assert.All(lines, l => Assert.True(l.Split('\t').Length == columns, Path.GetFileName(file) + ": " + l));
            rows += lines.Length - 1;
        }
        int loaded = typeof(ContentManager).GetFields()
            .Select(f => f.GetValue(ContentManager.Instance)).OfType<IDictionary>().Sum(d => d.Count);
        Assert.Equal(rows, loaded);
    }

    [Fact]
    public void EveryReachableScoreAndLevelFindsItsRows()
    {
        MenuSetup.Club();
        SaveDataManager save = SaveDataManager.Instance;
        ContentManager cm = ContentManager.Instance;
        // Each range edge of the score tables, and one past it, from 0 up.
        IEnumerable<int> edges = cm.DicEnemyAiContents.Values.SelectMany(c => new[] { c.RankRangeMin, c.RankRangeMax + 1 })
            .Concat(cm.DicEnemyPropertyContenets.Values.SelectMany(c => new[] { c.RankRangeMin, c.RankRangeMax + 1 }))
            .Concat(cm.DicCompetitionCostContents.Values.SelectMany(c => new[] { c.RankRangeMin, c.RankRangeMax + 1 }));
        int top = cm.DicCompetitionCostContents.Values.Max(c => c.RankRangeMax);
        Assert.True(top >= 99999);
        foreach (int score in edges.Append(0).Where(s => s >= 0 && s <= top).Distinct())
        {
            save.CurClubScore = score;
            save.RandomNewEnemy();
            EnemyAiContent ai = UtilsTools.FindEnemyAiContent(save.CurEnemyAiConfigId);
            Assert.InRange(score, ai.RankRangeMin, ai.RankRangeMax);
            CompetitionCostContent cost = UtilsTools.GetCurGeneralCompetitionCostCostContent();
            Assert.InRange(score, cost.RankRangeMin, cost.RankRangeMax);
        }
        save.RandomNewEnemy(true);
        Assert.Equal(1000, save.CurEnemyAiConfigId);

        for (int lv = 1; lv <= save.MaxClubLv; lv++)
            Assert.True(save.GetClubUpLvExp(lv) > 0);
        // Computer clubs are made at MinLv up to MaxLv - 1.
        Assert.All(cm.DicEnemyClubCreateContents.Values, c => Assert.True(c.MinLv >= 1 && Math.Max(c.MinLv, c.MaxLv - 1) <= save.MaxClubLv));
    }

    [Fact]
    public void EveryTextTheCodeAsksForIsThereInBothLanguages()
    {
        Play.Reset();
        string src = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(src, "src", "Game.csproj")))
            src = Path.GetDirectoryName(src);
        var ids = new HashSet<int>();
        foreach (string file in Directory.GetFiles(Path.Combine(src, "src"), "*.cs"))
            foreach (Match m in Regex.Matches(File.ReadAllText(file), @"GetValue(?:ToFormat)?\((\d+)"))
                ids.Add(int.Parse(m.Groups[1].Value));
        ContentManager cm = ContentManager.Instance;
        foreach (FieldInfo table in typeof(ContentManager).GetFields())
            foreach (object row in ((IDictionary)table.GetValue(cm)).Values)
                if (row.GetType().GetField("NameId") is FieldInfo nameId)
                    ids.Add((int)nameId.GetValue(row));
        Assert.True(ids.Count > 100);

        foreach (LanguageType language in new[] { LanguageType.Chinese, LanguageType.English })
        {
            LanguageManager.Instance.ChangeLanguageType(language);
            Assert.All(ids, id => Assert.True(LanguageManager.Instance.GetValue(id, out string text) && text.Trim().Length > 0, language + " " + id));
        }
    }

    [Fact]
    public void LanguageSwitchChangesTextsAndIsKeptForTheNextLaunch()
    {
        Play.Fresh();
        LanguageManager lm = LanguageManager.Instance;
        Assert.Equal("Energy full", lm.GetValue(1001036));
        lm.ChangeLanguageType(LanguageType.Chinese);
        Assert.Equal("体力已满", lm.GetValue(1001036));
        Assert.Equal("第3天", lm.GetValueToFormat(1026005, "3"));
        Assert.False(lm.GetValue(42, out string missing));
        Assert.Equal("42", missing);

        Play.Reset();
        Assert.Equal(LanguageType.Chinese, LanguageManager.Instance.CurLanguageType);
        LanguageManager.Instance.ChangeLanguageType(LanguageType.English);
        Assert.Equal("Day 3", LanguageManager.Instance.GetValueToFormat(1026005, "3"));
    }
}
