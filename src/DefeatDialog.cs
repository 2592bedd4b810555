/*
 * Shows the defeat dialog. Start pauses the game and fills every title, message and button label.
 * It then slides the panel up from two screen heights below while fading in the backdrop over 0.5
 * s, hides the toolbar, switches the camera to spectator mode and reports the failure. The buttons
 * fade the screen out before leaving for the map or restarting.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DefeatDialog : MonoBehaviour
{
	public Transform rootTransform;
	public string reasonPhrase = string.Empty;
	public List<Text> title;
	public List<Text> message;
	public List<Text> finishButtonText;
	private Image shader;
	private Color targetColor;
	private Vector3 targetPosition;
	private Vector3 sourcePosition;

	private void Start()
	{
		The.Game.Paused = true;
		foreach (var t in title)
			t.text = Locale.Defeat;
		foreach (var t in message)
			t.text = reasonPhrase;
		foreach (var t in finishButtonText)
			t.text = Locale.Restart;
		shader = transform.Find("Shader").GetComponent<Image>();
		// The color set in the editor is kept as the fade target, since the fade starts from fully
		// transparent black.
		targetColor = shader.color;
		targetPosition = rootTransform.position;
		sourcePosition = rootTransform.position = rootTransform.position + Vector3.down * UnityEngine.Screen.height * 2f;
		Tweener.Start(0.5f, FadeInTweener);
		UIRoot.instance.toolbar.Hide(false);
		The.Game.CameraLimiter.BecomeSpectator();
		ProcessAchievements();
	}

	private void FadeInTweener(float t)
	{
		shader.color = Color.Lerp(new Color(0f, 0f, 0f, 0f), targetColor, t);
		rootTransform.position = Vector3.Lerp(sourcePosition, targetPosition, t);
	}

	public void ExitButtonClick()
	{
		UIRoot.instance.FadeOut(The.Game.ToMap);
	}

	public void RestartButtonClick()
	{
		UIRoot.instance.FadeOut(The.Game.Restart);
	}

	private void ProcessAchievements()
	{
		SteamStats.LevelFailed();
	}
}
