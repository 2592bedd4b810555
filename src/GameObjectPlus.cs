/*
 * Extension helpers for GameObject: fetching the RectTransform, getting or adding a component, and
 * recursively toggling Renderer visibility.
 */
using UnityEngine;

static public class GameObjectPlus {

  public static RectTransform GetRectTransform(this GameObject gameObject) {
    return gameObject.GetComponent<RectTransform>();
  }

  public static T GetOrAddComponent<T>(this GameObject gameObject) where T: Component {
    T component = gameObject.GetComponent<T>();
    // Uses Unity's object truth test, so a destroyed component also counts as absent.
    if (!component) {
      component = gameObject.AddComponent<T>();
    }
    return component;
  }

  public static void Hide(this GameObject gameObject) {
    if (gameObject.GetComponent<Renderer>()) {
      gameObject.GetComponent<Renderer>().enabled = false;
    }

    // Recurses through every child transform. Objects without a Renderer are skipped, but their
    // children are still visited. Only rendering changes; the objects stay active.
    var enumerator = gameObject.transform.GetEnumerator();
    while (enumerator.MoveNext()) {
      Transform item = enumerator.Current as Transform;
      item.gameObject.Hide();
    }
  }

  public static void Show(this GameObject gameObject) {
    if (gameObject.GetComponent<Renderer>()) {
      gameObject.GetComponent<Renderer>().enabled = true;
    }

    var enumerator = gameObject.transform.GetEnumerator();
    while (enumerator.MoveNext()) {
      Transform item = enumerator.Current as Transform;
      item.gameObject.Show();
    }
  }
}
