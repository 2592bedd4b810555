/*
 * Plays game sound effects as one-shots through a single AudioSource held by a static instance.
 * Start adds the source, sets it from Settings.SoundVolume and follows volume changes; OnDestroy
 * unsubscribes and clears the instance. Each static helper plays its inspector-assigned clip and
 * does nothing while no instance exists.
 */
using UnityEngine;

public class CommonAudio : MonoBehaviour {
  public AudioClip startBuilding;
  public AudioClip buildSuccessful;
  public AudioClip buildFailed;
  public AudioClip putRail;
  public AudioClip movePanel;
  public AudioClip switchRails;
  public AudioClip bonusPassed;
  public AudioClip bonusFailed;
  public AudioClip trainReceived;
  public AudioClip trainScheduled;
  public AudioClip semaphor;
  public AudioClip alarm;
  public AudioClip megatrain;

  float _volume;
  static CommonAudio instance;

  void Start() {
    // Whichever instance starts last is the one the static helpers use.
    instance = this;
    gameObject.AddComponent<AudioSource>();
    // Ignoring the listener volume leaves the sound setting as the only volume control for these
    // effects.
    GetComponent<AudioSource>().ignoreListenerVolume = true;
    GetComponent<AudioSource>().volume = _volume = Settings.SoundVolume;
    Settings.SoundVolumeChanged += OnSoundVolumeChanged;
  }

  void OnDestroy() {
    Settings.SoundVolumeChanged -= OnSoundVolumeChanged;
    instance = null;
  }

  /// <summary>
  /// Called by Settings.SoundVolumeChanged, so volume changes apply to later one-shots without a
  /// restart.
  /// </summary>
  void OnSoundVolumeChanged() { GetComponent<AudioSource>().volume = _volume = Settings.SoundVolume; }

  /// <summary>
  /// _volume is the source volume, so the one-shot plays at the setting itself.
  /// </summary>
  public static void PlaySound(AudioClip clip) {
    // A Unity object tests false once destroyed, so calls made after OnDestroy are skipped.
    if (instance)
      instance.GetComponent<AudioSource>().PlayOneShot(clip);
  }

  public static void StartBuilding() {
    // The helpers check instance before reading its clip field, which would throw on null.
    if (instance)
      PlaySound(instance.startBuilding);
  }

  public static void BuildSuccessful() {
    if (instance)
      PlaySound(instance.buildSuccessful);
  }

  public static void BuildFailed() {
    if (instance)
      PlaySound(instance.buildFailed);
  }

  public static void PutRail() {
    if (instance)
      PlaySound(instance.putRail);
  }

  public static void SwitchRails() {
    if (instance)
      PlaySound(instance.switchRails);
  }

  public static void MovePanel() {
    if (instance)
      PlaySound(instance.movePanel);
  }

  public static void BonusPassed() {
    if (instance)
      PlaySound(instance.bonusPassed);
  }

  public static void BonusFailed() {
    if (instance)
      PlaySound(instance.bonusFailed);
  }

  public static void TrainReceived() {
    if (instance)
      PlaySound(instance.trainReceived);
  }

  public static void TrainScheduled() {
    if (instance)
      PlaySound(instance.trainScheduled);
  }

  public static void Semaphor() {
    if (instance)
      PlaySound(instance.semaphor);
  }

  public static void Alarm() {
    if (instance)
      PlaySound(instance.alarm);
  }

  public static void Megatrain() {
    if (instance)
      PlaySound(instance.megatrain);
  }
}
