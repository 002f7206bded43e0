using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fight scene's music loops, one source each.
/// </summary>
public class BattleSounds
{
    public enum BattleSoundType
    {
        BGM_RoundEnd,
        BGM_Settle,
    }

    /// <summary>
    /// A loop's clip is at this path + its BattleSoundType name.
    /// </summary>
    private const string PATH_SOUND = "Sounds/BGM/";

    private static BattleSounds _instance;

    public static BattleSounds Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BattleSounds();
            }
            return _instance;
        }
    }

    private readonly Dictionary<BattleSoundType, AudioSource> _dicSources = new Dictionary<BattleSoundType, AudioSource>();

    private AudioSource Source(BattleSoundType type)
    {
        AudioSource source;
        if (!_dicSources.TryGetValue(type, out source) || source == null)
        {
            source = SoundManager.Instance.AddSource(SoundType.Music);
            source.clip = Resources.Load<AudioClip>(PATH_SOUND + type);
            _dicSources[type] = source;
        }
        return source;
    }

    /// <summary>
    /// Stops the loop.
    /// </summary>
    public void StopSound(BattleSoundType type)
    {
        Source(type).Stop();
    }
}
