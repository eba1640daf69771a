/*
 * Plays audio clips with optional start and end times: Playback reuses a given AudioSource and
 * stops it through a Timer callback, while PlaybackAtPoint creates a temporary speaker object that
 * destroys itself when its section is over. A negative volume, the default, keeps the source's
 * current volume.
 */
using UnityEngine;
public class SoundCommon
{
    /// <summary>
    /// 裁剪播放
    /// </summary>
    /// <param name="speaker">说话人</param>
    /// <param name="audio">音效文件</param>
    /// <param name="startTime">开始时间</param>
    /// <param name="endTime">结束时间</param>
    /// <param name="volume">说话音量</param>
    public static void Playback(AudioSource speaker, AudioClip audio, float startTime = 0, float endTime = 0, float volume = -1.0f)
    {
        speaker.clip = audio;
        speaker.time = startTime;
        speaker.volume = (volume >= 0) ? volume : speaker.volume;
        speaker.Play();
        // A stop is scheduled only when endTime is after startTime, after their difference: start
        // 1.5 and end 4 stop it after 2.5; otherwise the clip plays to its end.
        if (endTime > startTime)
        {
            Timer.Register(endTime - startTime, () =>
            {
                speaker.Stop();
                speaker.clip = null;
            });
        }
    }

    /// <summary>
    /// 播放指定音频，并在自动遣散
    /// </summary>
    /// <param name="audio"></param>
    /// <param name="position"></param>
    /// <param name="startTime"></param>
    /// <param name="endTime"></param>
    /// <param name="volume"></param>
    public static GameObject PlaybackAtPoint(AudioClip audio, Vector3 position = new Vector3(), float startTime = 0, float endTime = 0, float volume = -1.0f)
    {
        if (audio == null)
        {
            return null;
        }

        //指定位置播放
        var speaker = new GameObject("speaker")
        {
            transform = { position = position },
        };

        speaker.AddComponent<AudioSource>();
        var audioSource = speaker.GetComponent<AudioSource>();

        //音频基本信息
        audioSource.clip = audio;
        audioSource.time = startTime;
        audioSource.volume = (volume >= 0) ? volume : audioSource.volume;
        audioSource.Play();

        //播放制定时间
        float duration = (endTime > startTime) ? (endTime - startTime) : (audio.length - startTime);
        Object.Destroy(speaker.gameObject, duration);

        return speaker;
    }
}
