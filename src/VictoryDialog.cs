/*
 * Shows the victory panel at the end of a level and records the result. Start reads the season and
 * level from the scene name and pauses the game. Within one storage session it stores either a new
 * high score, for levels without bonuses, or newly passed bonuses, fills up to three bonus rows,
 * and reports achievements when not in free play. The panel then slides in from below as the
 * shader fades in. Finish and restart fade out to the map or to a restart, while continue resumes
 * free play, slides the panel out and destroys it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class VictoryDialog : MonoBehaviour
{
    public RectTransform rootTransform;
    public List<Text> title;
    public List<Text> finishButtonText;

    public Image icon1;
    public List<Text> text1;

    public Image icon2;
    public List<Text> text2;

    public Image icon3;
    public List<Text> text3;

    public Button continueButton;

    Image shader;

    Color fadeInTweenerTargetColor;
    Vector3 fadeInTweenerTargetPosition;
    Vector3 fadeInTweenerSourcePosition;

    Color fadeOutTweenerSourceColor;
    Vector3 fadeOutTweenerSourcePosition;
    Vector3 fadeOutTweenerTargetPosition;

    void Start()
    {
        title.ForEach(x => x.text = Locale.Victory);
        finishButtonText.ForEach(x => x.text = Locale.Finish);

        // For a scene named like "A_2_5", season is 1 and level is 4, both zero-based.
        var sceneNameParts = SceneUtils.SceneName.Split('_');
        var season = int.Parse(sceneNameParts[1]) - 1;
        var level = int.Parse(sceneNameParts[2]) - 1;

        Storage.StartSession();
        Storage.LevelData levelData = Storage.GetLevel(season, level);

        The.Game.Paused = true;

        Image[] images = new Image[] { icon1, icon2, icon3 };
        var textsList = new List<Text>[] { text1, text2, text3 };

        int achievementLabelIndex = 0;

        // Levels with no bonuses store the floored money as the score, replacing the stored score
        // only when it is higher and the game was not cheated.
        if (The.Game.LevelBonuses.Count == 0)
        {
            int score = Mathf.FloorToInt(The.Game.Money.Value);
            if (!The.Game.Cheated && score > levelData.score)
            {
                levelData.score = score;
                levelData.newScore = true;
                SteamStats.SetHighScore(SceneUtils.SceneName, score);
            }
        }
        else
        {
            foreach (var bonus in The.Game.LevelBonuses)
            {
                if (!The.Game.Cheated && bonus.Passed)
                {
                    // Only bonuses not passed before go into the new list. Every bonus, passed or
                    // not, gets a row with its icon and message, with one text color for passed
                    // and another for failed.
                    if (!levelData.bonusesPassed.Contains(bonus.Name))
                        levelData.newBonusesPassed.Add(bonus.Name);
                    images[achievementLabelIndex].sprite = bonus.Icon;
                    textsList[achievementLabelIndex].ForEach(x => {
                        x.text = bonus.BriefingMessage;
                        x.color = new Color(0.5058824f, 0.8745098f, 0.08235294f);
                    });
                } else
                {
                    images[achievementLabelIndex].sprite = bonus.Icon;
                    textsList[achievementLabelIndex].ForEach(x => {
                        x.text = bonus.BriefingMessage;
                        x.color = new Color(0.8f, 0.23137255f, 0.17254902f);
                    });
                }
                ++achievementLabelIndex;
            }
        }

        // With no bonus rows, the panel is shortened to a height of 360.
        if (achievementLabelIndex == 0)
        {
            var size = rootTransform.sizeDelta;
            size.y = 360;
            rootTransform.sizeDelta = size;
        }

        levelData.OpenLevel();

        // Rows from the bonus count up to the third are hidden, so with one bonus, rows 2 and 3
        // are hidden.
        for (int i = The.Game.LevelBonuses.Count; i < 3; ++i)
        {
            images[i].gameObject.SetActive(false);
            textsList[i].ForEach(x => x.gameObject.SetActive(false));
        }

        continueButton.gameObject.SetActive(!The.Game.FreePlay);

        // The shader's designed color is the fade-in target. The panel starts two screen heights
        // below its place, so it rises into view over 0.5 seconds.
        shader = transform.Find("Shader").GetComponent<Image>();
        fadeInTweenerTargetColor = shader.color;
        fadeInTweenerTargetPosition = rootTransform.position;
        fadeInTweenerSourcePosition = rootTransform.position + Vector3.down * Screen.height * 2;
        rootTransform.position = fadeInTweenerSourcePosition;

        Tweener.Start(0.5f, FadeInTweener);

        UIRoot.instance.toolbar.Hide(false);
        The.Game.CameraLimiter.BecomeSpectator();

        if (!The.Game.FreePlay)
            ProcessAchievements(season);

        Storage.EndSession();
    }

    void FadeInTweener(float t)
    {
        shader.color = Color.Lerp(new Color(0, 0, 0, 0), fadeInTweenerTargetColor, t);
        rootTransform.position = Vector3.Lerp(fadeInTweenerSourcePosition, fadeInTweenerTargetPosition, t);
    }

    public void FinishButtonClick()
    {
        UIRoot.instance.FadeOut(The.Game.ToMap);
    }

    public void RestartButtonClick()
    {
        UIRoot.instance.FadeOut(The.Game.Restart);
    }

    public void ContinueButtonClick()
    {
        The.Game.ContinueFreeplay();
        The.Game.CameraLimiter.BecomeControllable();
        UIRoot.instance.toolbar.Show();

        // The positions are taken from where the panel stands now, so it slides down two screen
        // heights from there.
        shader = transform.Find("Shader").GetComponent<Image>();
        fadeOutTweenerSourceColor = shader.color;
        fadeOutTweenerSourcePosition = rootTransform.position;
        fadeOutTweenerTargetPosition = rootTransform.position + Vector3.down * Screen.height * 2;
        Tweener.Start(0.5f, FadeOutTweener, Tweener.QuadEaseIn);
    }

    void FadeOutTweener(float t, Tweener.Info info)
    {
        shader.color = Color.Lerp(fadeOutTweenerSourceColor, new Color(0, 0, 0, 0), t);
        rootTransform.position = Vector3.Lerp(fadeOutTweenerSourcePosition, fadeOutTweenerTargetPosition, t);

        // On the final tween step, the pause state goes back to the configured start setting and
        // the dialog removes itself.
        if (info.last)
        {
            The.Game.Paused = The.Game.Config.startOnPause;
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Counts stamps across all stored levels, both old and new, and reports each season, numbered
    /// from 1, whose levels are all passed. Empty groups are skipped.
    /// </summary>
    void ProcessAchievements(int currentSeason)
    {
        int bonusesGained = 0;
        int currentGlobalSeason = 1;
        foreach (var levelGroup in Storage.Levels)
        {
            int passedLevels = 0;
            foreach (var level in levelGroup)
            {
                bonusesGained += level.bonusesPassed.Count + level.newBonusesPassed.Count;
                if (level.passed)
                    ++passedLevels;
            }

            if (passedLevels == levelGroup.Count && passedLevels > 0)
            {
                SteamStats.SeasonPassed(currentGlobalSeason);
            }
            ++currentGlobalSeason;
        }

        SteamStats.MaxRailsOnWonLevel(The.Game.Rails.Count);
        SteamStats.StampsCollected(bonusesGained);
        if (The.Game.LastReceivedTrainIndex == 0)
            SteamStats.FirstTrainWentLast();
        if (The.Game.Eraser.MaxDestroyedObjectPrice >= 100000)
            SteamStats.Destroy100kAndWin();
        if (The.Game.Eraser.DestroyCosts >= 300000)
            SteamStats.Destroy300kAndWin();
        if (The.Game.TrainsCrashed >= 10)
            SteamStats.Crash10TrainsAndWin();
        if (The.Game.MegatrainCrash)
            SteamStats.Supercrash();
        // These are the shares of level time spent at each speed: 30 seconds at 2x in a 120-second
        // level gives 0.25.
        SteamStats.Speed2xPart(The.Game.Time2x / The.Game.LevelTime);
        SteamStats.Speed4xPart(The.Game.Time4x / The.Game.LevelTime);
        // The no-pause stat needs a game that was never paused and a season after the first, since
        // currentSeason is zero-based.
        if (!The.Game.WasPaused && currentSeason > 0)
            SteamStats.NoPause();
        SteamStats.SimultaneousTrains(The.Game.MaxSimultaneousTrains);

        SteamStats.Save();        
    }
}
