/*
 * Keeps one static instance with shared sound clips; a mute flag blocks one-shot effects and also
 * pauses or resumes the music source.
 */
using UnityEngine;

public class audio_Controller : MonoBehaviour
{
    public static audio_Controller Instance;
    public AudioSource audioSource;
    public AudioClip ChangGunClip;
    public AudioClip SeaWaveClip;
    public AudioClip GoldClip;
    public AudioClip FireClip;
    public AudioClip LevelUpClip;
    public AudioClip ButtonClip;
    public AudioClip NotEnough;
    private bool isMute = false; //静音

    private void Awake()
    {
        // The last instance to run Awake wins, and Instance is null before any has.
        Instance = this;
    }

    //播放音效
    public void playEffectSound(AudioClip clip)
    {
        // PlayClipAtPoint plays the clip at the world origin on a temporary source.
        if (!isMute)
            AudioSource.PlayClipAtPoint(clip, Vector3.zero);
    }

    /// <summary>
    /// 切换音乐暂停播放
    /// </summary>
    public void ChangeMute()
    {
        isMute = !isMute;

        // Pause keeps the position, so Play afterwards resumes there.
        if (isMute)
            audioSource.Pause();    //暂停
        else
            audioSource.Play();
    }
}
