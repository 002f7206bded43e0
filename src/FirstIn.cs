/*
 * Runs once when the entry scene starts: it builds the SDK, sends a tracking event, then branches
 * on whether the player has been in before. A first run picks the UI language from the system
 * language, builds the save data, creates a club with its boxer, sets up a guaranteed-win guide
 * match and loads the competition scene. Later runs show no splash image and load the main menu,
 * with an interstitial once the guide is done.
 */
using UnityEngine;
using SceneMoudle;

public class FirstIn : MonoBehaviour
{
    const int SPLASH_TIME = 2;
    public GameObject LorroFenSpashImg;

    private void Start()
    {
        // The SDK is built before any ad manager call below.
        AlneNorSdkManager.Instance.Build();
        AlneNorAdManager.Instance.TrackEvent("j6qe1l", true);
        //假如还没第一次进过
        if (PlayerPrefsTools.IsFirstIn)
        {
            //计算显示语言
            switch (Application.systemLanguage)
            {
                // All three Chinese system languages map to Chinese; every other language falls to
                // English.
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.ChineseTraditional:
                case SystemLanguage.Chinese:
                    {
                        LanguageManager.Instance.ChangeLanguageType(LanguageType.Chinese);
                        break;
                    }

                default:
                    {
                        LanguageManager.Instance.ChangeLanguageType(LanguageType.English);
                        break;
                    }
            }

            //初始化存档,俱乐部
            SaveDataManager.Instance.Build();
            // Flag, colour and boxer each come from their own club-create config entry, looked up
            // by id.
            string flagPath = UtilsTools.FindClubCreateConfigContent(1001).FlagPath;
            string colorPath = UtilsTools.FindClubCreateConfigContent(2001).ColorPath;
            int boxerId = UtilsTools.FindClubCreateConfigContent(3001).BoxerId;
            SaveDataManager.Instance.CreateClub("LALLA", flagPath, colorPath, boxerId);
            // The same boxer id given to the new club becomes the current boxer.
            SaveDataManager.Instance.SetCurBoxer(boxerId);//目前用户拳手
            SaveDataManager.Instance.RandomNewEnemy(true);//生成对手，一定赢
            PlayerDataManager.Instance.SetGuideCompetition(true);//引导召唤
            PlayerDataManager.Instance.CalculWinMoney(GameConfig.GUIDE_COMPETITION_COST_MONEY);//赢得比赛
            // The scene load is requested only after the save, opponent, guide flag and money are
            // set.
            SceneManager.Instance.LoadSceneByIndex(SceneType.Competition);//加载场景

            AlneNorAdManager.Instance.TrackEvent("cldii6", true);
        }
        else
        {
            OverseasSplash();
        }
    }

    /// <summary>
    /// 国内的闪屏
    /// </summary>
    private void InLandSplash()
    {
        // Shows the splash image, then loads the main menu after a delay of SPLASH_TIME as
        // AddDelayInvoke takes it.
        LorroFenSpashImg.SetActive(true);
        //延迟几秒后进入主页，加载主页，分离那边
        UITimerManager.Instance.AddDelayInvoke(SPLASH_TIME, () =>
        {
            SceneManager.Instance.LoadSceneByIndex(SceneType.MainMenu);
        });
    }

    /// <summary>
    /// 国外的闪屏
    /// </summary>
    private void OverseasSplash()
    {
        // Here the image is hidden and the main menu loads with no delay.
        LorroFenSpashImg.SetActive(false);
        SceneManager.Instance.LoadSceneByIndex(SceneType.MainMenu);

        // The interstitial is only shown once the guide is complete.
        if (PlayerPrefsTools.IsCompleteGuide)//首次不在这里调取插屏
        {
            AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_MAIN);
            Debug.Log("插屏");
        }
    }
}
