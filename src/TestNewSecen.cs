/*
 * Startup test that builds the save data and creates a club from config entries 1001, 2001 and
 * 3001. It then makes that entry's boxer current, rolls a new enemy and loads the competition
 * scene, in that order.
 */
using UnityEngine;

public class TestNewSecen : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
        SaveDataManager.Instance.Build();
        string flagPath=UtilsTools.FindClubCreateConfigContent(1001).FlagPath;
        string colorPath = UtilsTools.FindClubCreateConfigContent(2001).ColorPath;
        int boxerId=UtilsTools.FindClubCreateConfigContent(3001).BoxerId;

        SaveDataManager.Instance.CreateClub("LALLA", flagPath, colorPath, boxerId);
        SaveDataManager.Instance.SetCurBoxer(boxerId);
        SaveDataManager.Instance.RandomNewEnemy(true);

         SceneMoudle.SceneManager.Instance.LoadSceneByIndex(SceneMoudle.SceneType.Competition);
	}

    // Update is called once per frame
    void Update () 
	{
	
	}
}
