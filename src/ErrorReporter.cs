/*
 * Sends selected Unity log messages to a remote endpoint as form posts. Init stores the endpoint,
 * app details and optional callback in static fields, keeps a per-install user id in PlayerPrefs,
 * and hooks LogCallback into Application.logMessageReceived once. Each matching log entry then
 * gathers optional support data and posts all fields as a WWWForm.
 */
using System;
using UnityEngine;

public class ErrorReporter : MonoBehaviour {

  static LogType [] logTypes = { LogType.Error, LogType.Assert, LogType.Exception };
  const string PlayerPrefsId = "unity-plus-error-reporter-user-id";
  static bool callbackRegistered = false;
  static string userId;
  static string uri;
  static string appName;
  static string version;
  static string userData;
  public delegate string CollectSupportData();
  static CollectSupportData collectSupportData;

  public static void Init(string uri, string appName, string version, string userData = null, CollectSupportData collectSupportData = null, LogType[] logTypes = null) {
    // The fresh GUID is only the fallback, so the stored id survives restarts; writing it back
    // persists it on the first run.
    userId = PlayerPrefs.GetString(PlayerPrefsId, System.Guid.NewGuid().ToString());
    PlayerPrefs.SetString(PlayerPrefsId, userId);
    ErrorReporter.uri = uri;
    ErrorReporter.appName = appName;
    ErrorReporter.version = version;
    ErrorReporter.userData = userData;
    ErrorReporter.collectSupportData = collectSupportData;
    if (logTypes != null)
      ErrorReporter.logTypes = logTypes;

    // Repeated Init calls replace the settings but never add a second handler, so each log entry
    // is sent once.
    if (!callbackRegistered) {
      Application.logMessageReceived += LogCallback;
      callbackRegistered = true;
    }
  }

  static void LogCallback(string message, string trace, LogType type) {
    if (Array.IndexOf(logTypes, type) != -1) {
      string supportInfo = null;
      // A throwing support callback is ignored, and the report is still sent with an empty
      // supportData field.
      try {
        if (collectSupportData != null)
          supportInfo = collectSupportData();
      }
      catch {
      }
      try {
        WWWForm form = new WWWForm();
        form.AddField("application", SafeString(appName));
        form.AddField("version", SafeString(version));
        form.AddField("userData", SafeString(userData));
        form.AddField("supportData", SafeString(supportInfo));
        form.AddField("userId", SafeString(userId));
        form.AddField("message", SafeString(message));
        form.AddField("trace", SafeString(trace));
        new WWW(uri, form.data);
      }
      catch {
      }
    }
  }

  static string SafeString(string str) {
    if (str == null) {
      return string.Empty;
    }
    return str;
  }
}
