/*
 * Shows a promo panel once per process run: it bounces down from one panel height above its place
 * over 2 s, then shakes the engine graphic for 250 frames every 5–9 s until destroyed.
 */
using System.Collections;
using UnityEngine;

public class PromoAnimation : MonoBehaviour {
    [SerializeField] RectTransform _root = null;
    [SerializeField] RectTransform _engine = null;
    [SerializeField] Transform _label = null;
    
    /// <summary>
    /// Static, so the panel is only shown the first time any instance starts; later instances
    /// deactivate themselves.
    /// </summary>
    static bool _shown;

    IEnumerator Start() {
        if (_shown) {
            gameObject.SetActive(false);
            yield break;
        }

        _shown = true;

        Vector2 pos = _root.anchoredPosition;
        Vector2 from = pos + Vector2.up * _root.sizeDelta.y;

        yield return Tweener.Start(2, x => 
        { _root.anchoredPosition = Vector3.Lerp(from, pos, x); }, Tweener.BounceEaseOut
        );

        Vector2 epos = _engine.anchoredPosition;

        while(true) {
            // Integer Random.Range excludes the maximum, so the wait is 5 to 9 whole seconds.
            yield return new WaitForSeconds(Random.Range(5, 10));

            for (int i = 0; i < 250; i++) {
                _engine.anchoredPosition = epos + (Vector2)(Random.insideUnitSphere * 2);
                yield return null;
            }
        }
    }
}
