/*
 * StartAnimation plays and stops "Show" and then waits; a Tweener delay of 1 then plays the
 * default clip. Update starts "Loop" once a "Show" default clip has finished and no wait is
 * pending.
 */
using UnityEngine;

public class BrokenRails: MonoBehaviour {
  bool _wait;

  public void StartAnimation() {
    _wait = true;
    GetComponent<Animation>().Play("Show");
    GetComponent<Animation>().Stop();
    Tweener.Delay(1, AnimatonStarterd);
  }

  void AnimatonStarterd(float t) {
    GetComponent<Animation>().Play();
    _wait = false;
  }
  
  void Update() {
    if (!_wait && GetComponent<Animation>().clip.name == "Show" && !GetComponent<Animation>().IsPlaying("Show")) {
      GetComponent<Animation>().Play("Loop");
    }
  }
}
