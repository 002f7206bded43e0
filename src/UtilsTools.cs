using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared look-ups and helpers: config rows by id, award giving, random picks, time, animation clips.
/// </summary>
public static class UtilsTools
{
    /// <summary>
    /// Icon of the tips that name no item.
    /// </summary>
    public const string NoticeIconPath = "UISprites/Icon_Notice";

    public static string MoneyIconPath { get { return FindItemContent(1001).IconPath; } }
    public static string EnergyIconPath { get { return FindItemContent(1002).IconPath; } }

    /// <summary>
    /// The money item's name in the current language.
    /// </summary>
    public static string ItemMoneyName { get { return LanguageManager.Instance.GetValue(FindItemContent(1001).NameId); } }
    public static string ItemEnergyName { get { return LanguageManager.Instance.GetValue(FindItemContent(1002).NameId); } }

    public static EnemyAiContent FindEnemyAiContent(int id)
    {
        return ContentManager.Instance.FindContent(id, ContentManager.Instance.DicEnemyAiContents);
    }

    public static EnemyPropertyContenet FindEnemyPropertyContent(int id)
    {
        return ContentManager.Instance.FindContent(id, ContentManager.Instance.DicEnemyPropertyContenets);
    }

    public static GloveContent FindGloveContent(int id)
    {
        return ContentManager.Instance.FindContent(id, ContentManager.Instance.DicGlovesContents);
    }

    public static ItemContent FindItemContent(int id)
    {
        return ContentManager.Instance.FindContent(id, ContentManager.Instance.DicItemContents);
    }

    public static ClubContent FindClubContent(int id)
    {
        return ContentManager.Instance.FindContent(id, ContentManager.Instance.DicClubContents);
    }

    public static ClubCreateConfigContent FindClubCreateConfigContent(int id)
    {
        return ContentManager.Instance.FindContent(id, ContentManager.Instance.DicClubCreateConfigContents);
    }

    public static AlneNorPayProductContent FindAlneNorPayProductContent(int id)
    {
        return ContentManager.Instance.FindContent(id, ContentManager.Instance.AlneNorProducts);
    }

    /// <summary>
    /// The competition-cost row whose score range holds the current club score; throws if none.
    /// </summary>
    public static CompetitionCostContent GetCurGeneralCompetitionCostCostContent()
    {
        int score = SaveDataManager.Instance.CurClubScore;
        foreach (CompetitionCostContent content in ContentManager.Instance.DicCompetitionCostContents.Values)
        {
            if (content.RankRangeMin <= score && score <= content.RankRangeMax)
            {
                return content;
            }
        }
        throw new Exception("排位分：" + score + "无适用的比赛消耗配置！");
    }

    /// <summary>
    /// Gives (AwardWay.Get) or unlocks what the AwardList row names, and queues the matching tip.
    /// Items are always added by Count.
    /// </summary>
    public static void GetAwrad(int awardListId)
    {
        ContentManager cm = ContentManager.Instance;
        SaveDataManager save = SaveDataManager.Instance;
        AwardListContent award = cm.FindContent(awardListId, cm.DicAwardListContents);
        bool isGet = award.AwardWay == AwardWay.Get;
        LanguageManager lm = LanguageManager.Instance;
        string iconPath;
        string name;
        switch (award.AwardType)
        {
            case AwardType.Boxer:
                BoxerContent boxer = cm.FindContent(award.ItemId, cm.DicBoxerContents);
                if (isGet) save.OwnBoxer(award.ItemId); else save.UnlockBoxer(award.ItemId);
                iconPath = boxer.IconPath;
                name = lm.CurLanguageType == LanguageType.Chinese ? boxer.CnName : boxer.Name;
                break;
            case AwardType.Glove:
                GloveContent glove = cm.FindContent(award.ItemId, cm.DicGlovesContents);
                if (isGet) save.OwnGlove(award.ItemId); else save.UnlockGlove(award.ItemId);
                iconPath = glove.IconPath;
                name = lm.GetValue(glove.NameId);
                break;
            case AwardType.Short:
                ShortContent shorts = cm.FindContent(award.ItemId, cm.DicShortsContents);
                if (isGet) save.OwnShort(award.ItemId); else save.UnlockShort(award.ItemId);
                iconPath = shorts.IconPath;
                name = lm.GetValue(shorts.NameId);
                break;
            default:
                ItemContent item = FindItemContent(award.ItemId);
                save.Additem(award.ItemId, award.Count);
                isGet = true;
                iconPath = item.IconPath;
                name = lm.GetValue(item.NameId);
                break;
        }
        if (isGet)
        {
            BaseDialog<TipsDialog>.Instance.ShowGetItemTips(iconPath, name, award.Count);
        }
        else
        {
            BaseDialog<TipsDialog>.Instance.ShowUlockItemTips(iconPath, name);
        }
    }

    /// <summary>
    /// A random element of list (which must not be empty); the list is left as it is.
    /// </summary>
    public static T RandomObjectFormList<T>(List<T> list)
    {
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// Now, in whole seconds since 1970-01-01 UTC.
    /// </summary>
    public static long GetTimeNowTimeStamp()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>
    /// Replaces each clip of an instantiated Animation with its own copy, so that events added to
    /// it do not reach other instances sharing the prefab's clips.
    /// </summary>
    public static void RebuildInstantiateAnimationClips(Animation anim)
    {
        List<AnimationState> states = new List<AnimationState>();
        foreach (AnimationState state in anim)
        {
            states.Add(state);
        }
        foreach (AnimationState state in states)
        {
            string name = state.name;
            AnimationClip clip = UnityEngine.Object.Instantiate(state.clip);
            anim.RemoveClip(name);
            anim.AddClip(clip, name);
        }
    }

    /// <summary>
    /// The clips of the animator's controller by name.
    /// </summary>
    public static Dictionary<string, AnimationClip> GetAnimatorClipsToDic(Animator animator)
    {
        Dictionary<string, AnimationClip> dic = new Dictionary<string, AnimationClip>();
        foreach (AnimationClip clip in animator.runtimeAnimatorController.animationClips)
        {
            dic[clip.name] = clip;
        }
        return dic;
    }

    /// <summary>
    /// Lets game time run again after a pause.
    /// </summary>
    public static void ResumeGame()
    {
        Time.timeScale = 1;
    }
}
