using UnityEngine;

/// <summary>
/// Shows boxer models in the main-menu scene: the previewed boxer at the main position with its
/// glove and shorts skins, and both fighters at the blue and red positions for the ready screen.
/// A model is the boxer's prefab; a skin is a prefab put under the model's Glove or Short node.
/// </summary>
public class BoxerMainMenuManager
{
    private const string PATH_BOXER = "Boxers/Boxer_";
    private const string PATH_GLOVE = "Boxers/Glove_";
    private const string PATH_SHORT = "Boxers/Short_";
    private const string NODE_GLOVE = "Glove";
    private const string NODE_SHORT = "Short";

    private static BoxerMainMenuManager _instance;

    private Transform _mainPos;
    private Transform _bluePos;
    private Transform _redPos;
    private GameObject _boxerMain;

    /// <summary>
    /// 单例
    /// </summary>
    public static BoxerMainMenuManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BoxerMainMenuManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Takes the positions of the scene just loaded.
    /// </summary>
    public void InitShowPos(Transform mainPos, Transform bluePos, Transform redPos)
    {
        _mainPos = mainPos;
        _bluePos = bluePos;
        _redPos = redPos;
    }

    /// <summary>
    /// Replaces the shown boxer with this one, wearing its own saved glove and shorts.
    /// </summary>
    public void ShowBoxerMain(int boxerId)
    {
        if (_boxerMain != null)
        {
            Object.Destroy(_boxerMain);
        }
        JsonBoxerInfo info = SaveDataManager.Instance.FindJsonBoxerInfo(boxerId);
        _boxerMain = CreateBoxer(boxerId, info.GloveId, info.ShortId, _mainPos);
    }

    public void SetBoxerMainGloveSkin(int gloveId)
    {
        SetSkin(_boxerMain, NODE_GLOVE, PATH_GLOVE + gloveId);
    }

    public void SetBoxerMainShortSkin(int shortId)
    {
        SetSkin(_boxerMain, NODE_SHORT, PATH_SHORT + shortId);
    }

    /// <summary>
    /// Drops any preview: shows the current boxer as saved.
    /// </summary>
    public void ResetToShowCurBoxerSkin()
    {
        ShowBoxerMain(SaveDataManager.Instance.CurBoxerId);
    }

    /// <summary>
    /// The player's boxer at the blue position and the current enemy at the red one.
    /// </summary>
    public void ShowReadyBoxers()
    {
        JsonBoxerInfo info = SaveDataManager.Instance.CurBoxerInfo;
        CreateBoxer(info.BoxerId, info.GloveId, info.ShortId, _bluePos);
        SaveDataManager save = SaveDataManager.Instance;
        CreateBoxer(save.CurEnemyBoxerId, save.CurEnemyGloveId, save.CurEnemyShortId, _redPos);
    }

    private GameObject CreateBoxer(int boxerId, int gloveId, int shortId, Transform pos)
    {
        GameObject boxer = Object.Instantiate(Resources.Load<GameObject>(PATH_BOXER + boxerId), pos);
        SetSkin(boxer, NODE_GLOVE, PATH_GLOVE + gloveId);
        SetSkin(boxer, NODE_SHORT, PATH_SHORT + shortId);
        return boxer;
    }

    private void SetSkin(GameObject boxer, string node, string path)
    {
        Transform skinRoot = boxer.transform.Find(node);
        for (int i = 0; i < skinRoot.childCount; i++)
        {
            Object.Destroy(skinRoot.GetChild(i).gameObject);
        }
        Object.Instantiate(Resources.Load<GameObject>(path), skinRoot);
    }
}
