/*
 * Static access point for the current Game, the zen-mode flag that other code checks to skip
 * money, defeat and scheduling, and a build description string.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class The {
  private static bool _zenMode = false;

  public static string version {
    get {
      string s = "1.1.7.5";
      // Test for DLC
      if (The.isDLC) {
        s += " DLC";
      }
      // The Standalone suffix is always appended, after the optional DLC one.
      s += " Standalone";
      return s;
    }
  }

  public static bool ZenMode {
    get { return _zenMode; }
    set { _zenMode = value; }
  }

  public static bool isDLC {
    get {
      return (
        // Test for DLC
        (SceneManager.sceneCountInBuildSettings == 31)
        ||
        // At editor
        (SceneManager.sceneCount == 7)
       );
    }
  }

  public static Game Game = null;
}
