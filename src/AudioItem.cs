using UnityEngine;

/// <summary>
/// One sound AudioManager registered: the AudioSource on this object plays its clip.
/// </summary>
public class AudioItem : MonoBehaviour
{
    private EnumDataDef.AUDIO mAudioType;

    private AudioSource mAudioSource;

    public void InitAudio(EnumDataDef.AUDIO audioType, AudioSource audioSource)
    {
        mAudioType = audioType;
        mAudioSource = audioSource;
    }

    /// <summary>
    /// A looped sound already playing (music) goes on; any other restarts.
    /// </summary>
    public void PlayAudio()
    {
        if (null == mAudioSource)
        {
            Debug.LogWarning("No AudioSource for " + mAudioType);
            return;
        }
        if (mAudioSource.loop && mAudioSource.isPlaying)
        {
            return;
        }
        mAudioSource.Play();
    }

    public void StopAudio()
    {
        if (null != mAudioSource)
        {
            mAudioSource.Stop();
        }
    }

    public AudioSource GetCurAudio()
    {
        return mAudioSource;
    }

    public Transform GetCurAudioTrans()
    {
        return transform;
    }
}
