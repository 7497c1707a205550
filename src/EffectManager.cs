/*
 * Awake adds an AudioSource and publishes the inspector clips statically, so PlaySound works only
 * after that Awake and plays clip soundId once; an id outside the array throws.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour
{
  public static AudioClip[] audioClips;
  public static AudioSource audioSource;
  public AudioClip[] auxAudioClips;

  public void Awake()
  {
    this.gameObject.AddComponent(typeof (AudioSource));
    EffectManager.audioSource = (AudioSource) this.GetComponent(typeof (AudioSource));
    EffectManager.audioClips = this.auxAudioClips;
    this.auxAudioClips = null;
  }

  public static void PlaySound(int soundId)
  {
    EffectManager.audioSource.PlayOneShot(EffectManager.audioClips[soundId]);
  }
}
