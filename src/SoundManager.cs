/*
 * Plays background music and sound effects through two AudioSource components that Awake adds to
 * the host object, exposed as static methods so callers need no reference to it. Awake must run
 * before the other calls, since several of them use the sources and m_gameObject without null
 * checks. A change of music can fade the old clip out with a LeanTween value tween, whose id and
 * starting volume are kept so the next PlayMusic can cancel it and restore the volume. StopMusic
 * saves the playback position, which PlayMusic reuses when the same clip is requested again.
 */
using System;
using UnityEngine;

/// <summary>
/// 声音管理器.
/// </summary>
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// 背景音乐AudioSource
    /// </summary>
    static AudioSource m_bgMusic = null;

    /// <summary>
    /// 背景音乐时间 (停止音乐时记录当前时间)
    /// </summary>
    static float m_fAudioPosition = 0f;

    /// <summary>
    /// 音效AudioSource
    /// </summary>
    static AudioSource m_effectMusic = null;

    /// <summary>
    /// 音乐音量
    /// </summary>
    private static float m_fMusicVolume = 1f;

    /// <summary>
    /// All fade, pitch and volume tweens are attached to this object, so cancelling by object in
    /// PauseBgm and StopMusic stops every one of them.
    /// </summary>
    static GameObject m_gameObject = null;

    /// <summary>
    /// The fade between two clips: its tween id, and the volume from before it.
    /// </summary>
    static int m_musicFadeId = -1;
    static float m_musicFadeVolume = 1f;

    private void Awake()
    {
        m_gameObject = this.gameObject;
        // The music source is set to loop here, but PlayMusic sets loop again on each call.
        m_bgMusic = this.gameObject.AddComponent<AudioSource>();
        m_bgMusic.loop = true;
        m_bgMusic.playOnAwake = false;

        m_effectMusic = this.gameObject.AddComponent<AudioSource>();
        m_effectMusic.loop = false;
        m_effectMusic.playOnAwake = false;
    }

    #region 设置背景音量
    /// <summary>
    /// 背景音量
    /// </summary>
    public static float BgmVolume
    {
        get
        {
            return m_fMusicVolume;
        }
        set
        {
            m_fMusicVolume = value;
            // The stored value is the base that SetAudioVolume scales from; a running volume tween
            // overwrites the source volume on its next update.
            m_bgMusic.volume = m_fMusicVolume;
        }
    }
    #endregion

    #region 设置音效音量
    /// <summary>
    /// 音效音量
    /// </summary>
    public static float SoundEffectVolume
    {
        get
        {
            // Before Awake runs, the getter reports 0 and the setter does nothing.
            if (m_effectMusic != null)
            {
                return m_effectMusic.volume;
            }
            return 0f;
        }
        set
        {
            if (m_effectMusic != null)
            {
                m_effectMusic.volume = value;
            }
        }
    }

    #endregion

    #region 暂停音乐

    public static void PauseBgm()
    {
        // A cancelled fade never reaches its completion callback, so its pending clip switch is
        // dropped and the volume is reset to the base here.
        LeanTween.cancel(m_gameObject);

        if (m_bgMusic != null)
        {
            m_bgMusic.Pause();

            BgmVolume = m_fMusicVolume;
        }
    }

    #endregion

    #region 播放音效
    /// <summary>
    /// 播放音效.
    /// </summary>
    /// <param name="audioClip">Audio clip.</param>
    /// <param name="defAudio">是否用音效AudioSource播放,否则在主摄像机位置播放.</param>
    /// <param name="volume">音量.</param>
    public static void PlaySoundEffect(AudioClip audioClip, bool defAudio = true, float volume = 1f)
    {
        if (audioClip == null) { return; }

        if (defAudio)
        {
            if (m_effectMusic != null) { m_effectMusic.PlayOneShot(audioClip, volume); }
        }
        else
        {
            // Needs a main camera, and does not use SoundEffectVolume.
            AudioSource.PlayClipAtPoint(audioClip, Camera.main.transform.position, volume);
        }
    }
    #endregion

    #region 播放背景音乐
    /// <summary>
    /// 播放背景音乐.
    /// </summary>
    /// <param name="musicClip">Audio clip.</param>
    /// <param name="loop">是否循环播放.</param>
    /// <param name="fadeDuration">两首音乐间切换的淡出淡入时间.</param>
    /// <param name="atTime">开始播放的时间.</param>
    public static void PlayMusic(AudioClip musicClip, bool loop, float fadeDuration, float atTime)
    {
        if (m_bgMusic == null || musicClip == null) { return; }

        // A fade still running is dropped with its clip switch, and its volume is restored.
        if (LeanTween.isTweening(m_musicFadeId))
        {
            LeanTween.cancel(m_musicFadeId);
            m_bgMusic.volume = m_musicFadeVolume;
        }

        if (m_bgMusic.clip == musicClip)
        {
            if (m_bgMusic.isPlaying)
            {
                // The same clip is already playing: only loop changes, and m_fAudioPosition is
                // left as it is.
                m_bgMusic.loop = loop;
                return;
            }

            // Example: StopMusic saved 42.5 s; asking for the same clip with a 2 s fade and atTime
            // 0 restarts it at 42.5 s with no fade.
            m_bgMusic.Play();
            // Resumes at once from the position saved by StopMusic, which overrides the caller's
            // start time and fade.
            atTime = m_fAudioPosition;
            fadeDuration = 0f;
        }


        // Approximately treats a near-zero duration as an instant switch.
        if (Mathf.Approximately(fadeDuration, 0f))
        {
            m_bgMusic.clip = musicClip;
            m_bgMusic.loop = loop;
            m_bgMusic.time = atTime;
            m_bgMusic.Play();
        }
        else
        {
            // Example: at volume 0.8 with a 1 s fade, volume drops from 0.8 to 0 over one second,
            // then the new clip starts at 0.8.
            var startVolume = m_bgMusic.volume;
            m_musicFadeVolume = startVolume;

            // Only this tween's uniqueId is kept, so a later PlayMusic cancels just the fade and
            // leaves pitch or volume tweens running.
            m_musicFadeId = LeanTween.value(m_gameObject, startVolume, 0f, fadeDuration).setOnUpdate((v) =>
            {
                m_bgMusic.volume = v;
            }).setOnComplete(() =>
            {
                m_bgMusic.volume = startVolume;
                m_bgMusic.clip = musicClip;
                m_bgMusic.loop = loop;
                m_bgMusic.time = atTime;
                m_bgMusic.Play();
            }).uniqueId;
        }

        // Cleared even while a fade is pending, so a saved position lasts only until the next
        // PlayMusic that gets past the checks at the top.
        m_fAudioPosition = 0f;
    }
    #endregion

    #region 关闭背景音乐
    /// <summary>
    /// 关闭背景音乐
    /// </summary>
    public static void StopMusic()
    {
        LeanTween.cancel(m_gameObject);

        if (m_bgMusic != null)
        {
            // Saved for PlayMusic to resume the same clip here.
            m_fAudioPosition = m_bgMusic.time;
            m_bgMusic.Stop();

            BgmVolume = m_fMusicVolume;
        }
    }

    #endregion

    /// <summary>
    /// 继续播放背景音乐
    /// </summary>
    public static void ContinuePlayBgm()
    {
        // Unlike PlayMusic, this neither restores m_fAudioPosition nor changes the clip.
        if (m_bgMusic != null) { m_bgMusic.Play(); }
    }

    public static void PlaySound(AudioClip soundClip, float volume)
    {
        // Plays through the music source, so it follows the music volume and pitch, not the effect
        // volume.
        m_bgMusic.PlayOneShot(soundClip, volume);
    }

    public static void SetAudioPitch(float pitch, float duration, System.Action onComplete)
    {
        if (Mathf.Approximately(duration, 0f))
        {
            m_bgMusic.pitch = pitch;

            if (onComplete != null) { onComplete(); }
        }
        else
        {
            // Starts from the current pitch; PlayMusic never resets pitch, so a changed pitch
            // carries over to later clips.
            LeanTween.value(m_gameObject, m_bgMusic.pitch, pitch, duration).setOnUpdate((p) =>
            {
                m_bgMusic.pitch = p;
            }).setOnComplete(() =>
            {
                if (onComplete != null) { onComplete(); }
            });
        }
    }

    /// <summary>
    /// 设置音乐音量
    /// </summary>
    /// <param name="fPercent">大小.</param>
    public static void SetAudioVolume(float fPercent, float duration, Action onComplete)
    {
        // Only negative factors are clamped. Example: base 0.5 and fPercent 0.4 give a target of
        // 0.2.
        if (fPercent < 0) { fPercent = 0; }


        float targetVolume = m_fMusicVolume * fPercent;

        if (Mathf.Approximately(duration, 0f))
        {
            m_bgMusic.volume = targetVolume;

            if (onComplete != null) { onComplete(); }
        }
        else
        {
            // If PauseBgm or StopMusic cancels this tween, onComplete never runs.
            LeanTween.value(m_gameObject, m_bgMusic.volume, targetVolume, duration).setOnUpdate((v) =>
            {
                m_bgMusic.volume = v;
            }).setOnComplete(() =>
            {
                if (onComplete != null) { onComplete(); }
            });
        }
    }
}
