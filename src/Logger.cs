/*
 * Static logging front end: Log and LogError write through Debug and then call Check. LogCallback
 * forwards entries of the listed log types to LogError, with the message and trace joined by a
 * newline.
 */
using System;
using UnityEngine;

public static class Logger {

	static bool callbackRegistered = false;
	static LogType[] logTypes = { LogType.Error, LogType.Assert, LogType.Exception };

	
	//Call on your game start
	public static void Start() {
		if (!callbackRegistered) {
			callbackRegistered = true;
		}
	}

	
	static void LogCallback(string message, string trace, LogType type) {
		if (Array.IndexOf(logTypes, type) != -1) {
			LogError(message + "\n" + trace);
		}
	}
	
	
	static void Check() {
	}
	

	public static void Log(object message) {
		Debug.Log(message);
		Check();
	}

	
	public static void LogError(object message) {
		Debug.LogError(message);
		Check();
	}
}
