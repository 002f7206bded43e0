using UnityEngine;

/// <summary>
/// The main menu's music.
/// </summary>
public class MainMenuSounds
{
    private const string PATH_BGM_MAIN_MENU = "Sounds/BGM/BGM_MainMenu";

    private static MainMenuSounds _instance;

    public static MainMenuSounds Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MainMenuSounds();
            }
            return _instance;
        }
    }

    private AudioSource _source;

    /// <summary>
    /// Starts the main-menu music loop; it ends with the scene.
    /// </summary>
    public void PlayBGMMainMenu()
    {
        if (_source == null)
        {
            _source = SoundManager.Instance.AddSource(SoundType.Music);
        }
        _source.clip = Resources.Load<AudioClip>(PATH_BGM_MAIN_MENU);
        _source.Play();
    }
}
