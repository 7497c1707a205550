/*
 * Owns one looping AudioSource and a static clip table, so any code can switch the background
 * music by index. Awake must run before the static methods are called.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
  public static AudioClip[] audioClips;
  public static AudioSource audioSource;
  public AudioClip[] auxAudioClips;

  public void Awake()
  {
    this.gameObject.AddComponent(typeof (AudioSource));
    MusicManager.audioSource = (AudioSource) this.GetComponent(typeof (AudioSource));
    // Clips are moved from the Inspector array into the static table, and the instance array is
    // then cleared.
    MusicManager.audioClips = new AudioClip[this.auxAudioClips.Length];
    for (int index = 0; index < this.auxAudioClips.Length; ++index)
    {
      MusicManager.audioClips[index] = this.auxAudioClips[index];
      this.auxAudioClips[index] = null;
    }
    this.auxAudioClips = null;
    MusicManager.audioSource.loop = true;
    MusicManager.Volume(1f);
  }

  public static void Play(int soundId)
  {
    MusicManager.audioSource.loop = true;
    // soundId indexes the clips in the order they were set in the Inspector.
    MusicManager.audioSource.clip = MusicManager.audioClips[soundId];
    MusicManager.audioSource.Play();
  }

  public static void PlayOnce(int soundId)
  {
    // This variant plays the clip once without looping.
    MusicManager.audioSource.loop = false;
    MusicManager.audioSource.clip = MusicManager.audioClips[soundId];
    MusicManager.audioSource.Play();
  }

  public static void Stop()
  {
    MusicManager.audioSource.Stop();
  }

  public static void Volume(float vol)
  {
    MusicManager.audioSource.volume = vol;
  }
}
