using FrameBase;
using UnityEngine;

/// <summary>
/// Plays the game's sounds (Resources/Music): background music on its own looping source, other
/// sounds once on the effect source or on the object they belong to.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    private AudioSource mBlackSource;
    private AudioSource mImmediatelySource;
    private AudioSource mEffectSource;

    /// <summary>
    /// Background music volume, 0 to 1, kept in PlayerPrefs.
    /// </summary>
    public float MusicVolume
    {
        get { return PlayerPrefs.GetFloat("MusicVolume", 1f); }
        set
        {
            PlayerPrefs.SetFloat("MusicVolume", value);
            ApplyVolume();
        }
    }

    /// <summary>
    /// Volume of the other sounds, 0 to 1, kept in PlayerPrefs.
    /// </summary>
    public float SoundVolume
    {
        get { return PlayerPrefs.GetFloat("SoundVolume", 1f); }
        set
        {
            PlayerPrefs.SetFloat("SoundVolume", value);
            ApplyVolume();
        }
    }

    private void ApplyVolume()
    {
        if (mBlackSource != null)
        {
            mBlackSource.volume = MusicVolume;
            mImmediatelySource.volume = SoundVolume;
            mEffectSource.volume = SoundVolume;
        }
    }

    public void Init()
    {
        GameObject go = new GameObject("AudioManager");
        Object.DontDestroyOnLoad(go);
        mBlackSource = go.AddComponent<AudioSource>();
        mBlackSource.loop = true;
        mImmediatelySource = go.AddComponent<AudioSource>();
        mEffectSource = go.AddComponent<AudioSource>();
        ApplyVolume();
    }

    private static AudioClip LoadClip(string name)
    {
        return SingletonExtendMono<ResourceManager>.Instance.LoadResources(name, LoadType.Type_Audio, TextData.Asset_Ogg) as AudioClip;
    }

    private AudioSource GetSource(AudioType type)
    {
        if (type == AudioType.BlackAudio)
        {
            return mBlackSource;
        }
        else
        {
            return mImmediatelySource;
        }
    }

    public void PlayAudio(AudioType type, string name)
    {
        AudioSource source = GetSource(type);
        AudioClip clip = LoadClip(name);
        if (source == null || clip == null)
        {
            return;
        }
        source.Stop();
        source.clip = clip;
        source.Play();
    }

    public void PlayStopAudio(AudioType type)
    {
        AudioSource source = GetSource(type);
        if (source != null)
        {
            source.Stop();
        }
    }

    /// <summary>
    /// Plays a sound once, on the given object when there is one.
    /// </summary>
    public void PlayAudio(string name, GameObject target = null)
    {
        AudioClip clip = LoadClip(name);
        if (clip == null)
        {
            return;
        }
        AudioSource source = mEffectSource;
        if (target != null)
        {
            source = target.GetComponent<AudioSource>();
            if (source == null)
            {
                source = target.AddComponent<AudioSource>();
            }
        }
        if (source != null)
        {
            source.PlayOneShot(clip);
        }
    }

    public void PlayUIAudio(string name)
    {
        PlayAudio(name);
    }
}
