using UnityEngine;

/// <summary>
/// The UI's sound effects, and the applause that loops on the result board until StopBgmCheer.
/// </summary>
public class UISounds
{
    public enum UISoundType
    {
        BtnClick,
        DialogShow,
        GetItem,
        UseEnergy,
        UpLevel,
        Applaud,
        Round1,
        Round2,
        Round3,
        Bell,
        KO,
        Fight,
    }

    /// <summary>
    /// A sound's clip is at this path + its UISoundType name.
    /// </summary>
    private const string PATH_SOUND = "Sounds/UI/";

    private static UISounds _instance;

    public static UISounds Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UISounds();
            }
            return _instance;
        }
    }

    private AudioSource _source;
    private AudioSource _sourceCheer;

    /// <summary>
    /// Makes the scene's UI sound sources, unless they exist already.
    /// </summary>
    public void Build()
    {
        if (_source == null)
        {
            _source = SoundManager.Instance.AddSource(SoundType.Sound);
            _sourceCheer = SoundManager.Instance.AddSource(SoundType.Sound);
            _sourceCheer.loop = true;
        }
    }

    /// <summary>
    /// Plays the sound after delay seconds; Applaud loops.
    /// </summary>
    public void PlaySound(UISoundType type, float delay = 0f)
    {
        Build();
        AudioSource source = type == UISoundType.Applaud ? _sourceCheer : _source;
        source.clip = Resources.Load<AudioClip>(PATH_SOUND + type);
        source.PlayDelayed(delay);
    }

    /// <summary>
    /// Stops the looping applause.
    /// </summary>
    public void StopBgmCheer()
    {
        Build();
        _sourceCheer.Stop();
    }
}
