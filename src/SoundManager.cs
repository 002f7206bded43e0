using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene's audio: one object "SoundManager" (made again after a scene load) that holds the
/// audio sources and keeps them muted while their saved switch is off.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager _instance;

    public static SoundManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("SoundManager").AddComponent<SoundManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The saved sound-effect switch.
    /// </summary>
    public bool SoundIsOn { get { return PlayerPrefsTools.SoundSwitchIsOn; } }

    /// <summary>
    /// The saved music switch.
    /// </summary>
    public bool MusicIsOn { get { return PlayerPrefsTools.MusicSwitchIsOn; } }

    private readonly List<AudioSource> _soundSources = new List<AudioSource>();
    private readonly List<AudioSource> _musicSources = new List<AudioSource>();

    /// <summary>
    /// A new audio source for effects (Sound) or looping music (Music).
    /// </summary>
    public AudioSource AddSource(SoundType type)
    {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.loop = type == SoundType.Music;
        (type == SoundType.Music ? _musicSources : _soundSources).Add(source);
        Update();
        return source;
    }

    void Update()
    {
        foreach (AudioSource source in _soundSources)
        {
            source.mute = !SoundIsOn;
        }
        foreach (AudioSource source in _musicSources)
        {
            source.mute = !MusicIsOn;
        }
    }
}
