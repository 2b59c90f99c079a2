/*
 * Persistent audio singleton with one looping music source and one effects source; both load clips
 * by name from the Resources folder Sound. The first instance survives scene loads and later
 * copies destroy themselves. When it is created, it applies the stored mute and volume settings.
 * Other code calls the Update methods to apply setting changes, and PlayBg or PlayEffect to play
 * clips.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SoundManagerSingle : MonoBehaviour
{
    public static SoundManagerSingle Instance;

    private AudioSource m_Audio;
    private AudioSource m_Music;
    private string ResourceDir = "Sound";

    /// <summary>
    /// True means audible, so the setter inverts the value into the source's mute flag;
    /// UpdateSFXMute instead takes the mute flag itself.
    /// </summary>
    public bool AudioState
    {
        private get { return !m_Audio.mute; }
        set { m_Audio.mute = !value; }
    }

    public bool MusicState
    {
        private get { return !m_Music.mute; }
        set { m_Music.mute = !value; }
    }

    public float AudioVolume
    {
        get { return m_Audio.volume; }
        set { m_Audio.volume = value; }
    }

    public float MusicVolume
    {
        get { return m_Music.volume; }
        set { m_Music.volume = value; }
    }

    protected void Awake()
    {
        // A duplicate returns before adding sources, so only the surviving instance owns
        // AudioSources.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        m_Music = gameObject.AddComponent<AudioSource>();
        m_Music.playOnAwake = false;
        m_Music.loop = true;

        m_Audio = gameObject.AddComponent<AudioSource>();
        m_Audio.playOnAwake = false;

        UpdateBGMMute(GameLastingData.BGMMute);
        UpdateSFXMute(GameLastingData.SFXMute);
        UpdateBGMVolume(GameLastingData.BGMVolume);
        UpdateSFXVolume(GameLastingData.SFXVolume);
    }

    public void PlayBg(string audioName)
    {
        string currClipName;

        if (m_Music.clip == null)
            currClipName = string.Empty;
        else
            currClipName = m_Music.clip.name;

        // A request for the clip already assigned does nothing, so the track doesn't restart.
        // After StopMusic clears the clip, the same name loads and plays again.
        if (currClipName != audioName)
        {
            string audioPath;
            if (string.IsNullOrEmpty(ResourceDir))
                audioPath = string.Empty;
            else
                audioPath = ResourceDir + "/" + audioName;

            AudioClip mAudioClip = Resources.Load<AudioClip>(audioPath);
            // If the clip fails to load, the current music keeps playing.
            if (null != mAudioClip)
            {
                StopMusic();
                m_Music.clip = mAudioClip;
                m_Music.Play();
            }
        }
    }

    public void StopMusic()
    {
        m_Music.Stop();
        m_Music.clip = null;
    }

    public void StopAudio()
    {
        m_Audio.Stop();
        m_Audio.clip = null;
    }

    public void PlayEffect(string audioName)
    {
        string audioPath;
        if (string.IsNullOrEmpty(ResourceDir))
            audioPath = string.Empty;
        else
            audioPath = ResourceDir + "/" + audioName;

        AudioClip mAudioClip = Resources.Load<AudioClip>(audioPath);
        // PlayOneShot lets effects overlap on the single effects source.
        m_Audio.PlayOneShot(mAudioClip);
    }

    public void UpdateSFXMute(bool sfxMute)
    {
        m_Audio.mute = sfxMute;
    }

    public void UpdateSFXVolume(float sfxVolume)
    {
        m_Audio.volume = sfxVolume;
    }

    public void UpdateBGMMute(bool bgmMute)
    {
        m_Music.mute = bgmMute;
    }

    public void UpdateBGMVolume(float bgmVolume)
    {
        m_Music.volume = bgmVolume;
    }
}
