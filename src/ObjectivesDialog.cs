/*
 * Shows a level briefing that lists up to three level bonuses, colours those already passed in the
 * saved level data, and copies each bonus into the toolbar's side-screen bonus entries. While the
 * briefing is shown, hotkeys are blocked and the game is paused. BeginButtonClick gives back input
 * and camera control, then a half-second tween slides the panel away and fades the shader before
 * the object destroys itself. A level with no bonuses skips the briefing entirely.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class ObjectivesDialog : MonoBehaviour {
	public RectTransform rootTransform;
	public List<Text> title;
	public Text levelName;
	public List<Text> beginButtonText;
	
	public Image icon1;
	public List<Text> text1;
	public Image icon2;
	public List<Text> text2;
	public Image icon3;
	public List<Text> text3;
	
	Image shader;
	
	void Start() {
		Image[] icons = { icon1, icon2, icon3 };
		List<Text>[] texts = { text1, text2, text3 };
		
		shader = transform.Find("Shader").GetComponent<Image>();
		foreach (Text t in title) {
			t.text = Locale.Briefing;
		}
		
		foreach (Text b in beginButtonText) {
			b.text = Locale.Begin;
		}
		
		// The name of the first loaded scene is used as the name of a static Locale property, and
		// that property is read by reflection.
		levelName.text = (string)typeof(Locale).GetProperty(SceneManager.GetSceneAt(0).name).GetGetMethod().Invoke(null, null);
		HotKeys.InputBlocked = true;
		// The scene name is split on underscores, and its second and third parts are one-based
		// numbers, so a name like x_2_3 gives world index 1 and level index 2.
		string[] parts = SceneUtils.SceneName.Split(new[]{'_'});
		int worldNum = int.Parse(parts[1])-1;
		int levelNum = int.Parse(parts[2])-1;
		Storage.StartSession();
		Storage.LevelData levelData = Storage.GetLevel(worldNum, levelNum);
		Storage.EndSession();
		
		if (The.Game.LevelBonuses.Count > 0) {
			
			for (int b = 0; b < The.Game.LevelBonuses.Count; b++) {
				SideScreenBonusInfo info = UIRoot.instance.toolbar.bonusInfos[b];
				LevelBonus bonus = The.Game.LevelBonuses[b];
				if (bonus != null) {
					icons[b].sprite = bonus.Icon;
					
					foreach (Text t in texts[b]) {
						t.text = bonus.BriefingMessage;
						
						// Bonuses whose name is stored as passed get green text, and all others
						// are reset to white.
						if (levelData.bonusesPassed.Contains(bonus.Name)) {
							t.color = new Color(129/255.0f, 223/255.0f, 21/255.0f);
						}
						else {
							t.color = new Color(1, 1, 1);
						}
					}
					
					info.image.sprite = icons[b].sprite;
					info.label.text = bonus.BriefingMessage;
				}
			}
			// Each dialog and toolbar slot array has three entries, so this hides slots from index
			// Count up to 2; with one bonus, slots 1 and 2 are hidden.
			for (int b = The.Game.LevelBonuses.Count; b < 3; b++) {
				icons[b].gameObject.SetActive(false);
				foreach (Text t in texts[b]) {
					t.gameObject.SetActive(false);
				}
				UIRoot.instance.toolbar.bonusInfos[b].gameObject.SetActive(false);
			}
			
			
			LevelBonus.UpdateRequired = true;
			The.Game.Paused = true;
		}
		else {
			// With no bonuses, the dialog never appears: this undoes the hotkey block from above,
			// hands over the camera, shows the toolbar and destroys the dialog at once.
			foreach (SideScreenBonusInfo bi in UIRoot.instance.toolbar.bonusInfos) {
				bi.gameObject.SetActive(false);
			}
			The.Game.CameraLimiter.BecomeControllable();
			UIRoot.instance.toolbar.Show();
			HotKeys.InputBlocked = false;
			Destroy(gameObject);
		}
	}
	
	public void BeginButtonClick() {
		UIRoot.instance.toolbar.Show();
		HotKeys.InputBlocked = false;
		sourceColor = shader.color;
		sourcePosition = rootTransform.position;
		// The target is two screen heights below, so the panel ends fully off screen.
		targetPosition = rootTransform.position + Vector3.down * Screen.height * 2;
		The.Game.CameraLimiter.BecomeControllable();
		Tweener.Start(0.5f, FadeOutTweener, Tweener.QuadEaseIn);
	}
	
	Color sourceColor;
	Vector3 sourcePosition;
	Vector3 targetPosition;
	void FadeOutTweener(float t, Tweener.Info info) {
		shader.color = Color.Lerp(sourceColor, new Color(0, 0, 0, 0), t);
		rootTransform.position = Vector3.Lerp(sourcePosition, targetPosition, t);
		if (info.last) {
			// Rather than simply unpausing, the game takes the pause state set by the config's
			// startOnPause.
			The.Game.Paused = The.Game.Config.startOnPause;
			Destroy(gameObject);
		}
	}
}
