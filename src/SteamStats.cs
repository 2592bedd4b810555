/*
 * Maps game events to named stat and achievement updates. Every update passes through AddStat,
 * SetStat or SetAchievement. These drop it when the game is flagged as cheated or The.ZenMode is
 * on, and otherwise forward it to GogEnvironment.Instance. Save pushes stored stats through
 * SteamUserStats.StoreStats only when SteamPlayerPrefs reports availability and zen mode is off.
 * Two values are cached in static fields: the highest destroyed value sent and whether
 * closeCrossing was earned.
 */
using Steamworks;
using UnityEngine;

static public class SteamStats
{
    /// <summary>
    /// Highest value passed to Destroyed so far in this process. It starts at 0, so zero or
    /// negative values are never sent.
    /// </summary>
    static int _destroyedCache = 0;

    public static void Init()
    {
        // Asks SteamUserStats for the current stats.
        SteamUserStats.RequestCurrentStats();
    }

    public static void MoneyEarned(int amount)
    {
        AddStat("moneyEarned", amount);
    }

    public static void TreeDestroyed()
    {
        AddStat("treesDestroyed", 1);
    }

    public static void AnimalDestroyed()
    {
        AddStat("animalsDestroyed", 1);
    }

    /// <summary>
    /// Only a new maximum is sent: Destroyed(500) sends 500, Destroyed(300) is skipped and
    /// Destroyed(800) sends 800.
    /// </summary>
    public static void Destroyed(int value)
    {
        if (value > _destroyedCache)
        {
            SetStat("mostExpensiveObjectDestroyed", value);
            _destroyedCache = value;
        }
    }

    public static void SimultaneousTrains(int value)
    {
        SetStat("simultaneousTrains", value, false);
    }

    public static void LevelFailed()
    {
        AddStat("levelsFailed", 1);
    }

    public static void RocketLaunched()
    {
        SetAchievement("rocketLaunched");
    }

    public static void QuestFailed()
    {
        AddStat("questsFailed", 1);
    }

    public static void SeasonPassed(int index)
    {
        // The index is appended to the name, so SeasonPassed(3) sets seasonPassed3.
        SetAchievement("seasonPassed" + index, false);
    }

    public static void StampsCollected(int count)
    {
        SetStat("stampsCollected", count, false);
    }

    public static void RailTilesBuilt(int count)
    {
        AddStat("railTilesBuilt", count);
    }

    public static void TrainDelivered()
    {
        AddStat("trainsDelivered", 1);
    }

    public static void TrainCrashed()
    {
        AddStat("trainsCrashed", 1);
    }

    public static void TrainCrashedItself()
    {
        SetAchievement("crashItself");
    }

    public static void WrongCity()
    {
        AddStat("wrongCity", 1);
    }

    public static void CloseCrossing()
    {
        SetAchievement("closeCrossing");
        // The cache becomes true even when SetAchievement returned early because of cheating or
        // zen mode.
        _closeCrossingCache = true;
    }

    static bool? _closeCrossingCache;

    /// <summary>
    /// Read lazily once: queried from SteamUserStats when SteamPlayerPrefs reports availability,
    /// otherwise cached as false. Later calls return the cached value.
    /// </summary>
    public static bool GotCloseCrossing
    {
        get
        {
            if (_closeCrossingCache == null)
            {
                bool value = false;
                if (SteamPlayerPrefs.IsSteamAvailable)
                {
                    SteamUserStats.GetAchievement("closeCrossing", out value);
                }
                _closeCrossingCache = value;
            }
            return _closeCrossingCache.Value;
        }
    }

    public static void MaxRailsOnWonLevel(int value)
    {
        SetStat("maxRailsOnWonLevel", value, false);
    }

    public static void FirstTrainWentLast()
    {
        SetAchievement("firstTrainWentLast", false);
    }

    public static void Destroy100kAndWin()
    {
        SetAchievement("destroy100kAndWin_v2", false);
    }

    public static void NoPause()
    {
        SetAchievement("noPause", false);
    }

    public static void Speed2xPart(float part)
    {
        // The fraction becomes a truncated percentage: 0.456 gives 45.6, which the cast turns into
        // 45.
        SetStat("speed2xPart", (int)(part * 100), false);
    }

    public static void Speed4xPart(float part)
    {
        SetStat("speed4xPart", (int)(part * 100), false);
    }

    static void SetAchievement(string name)
    {
        SetAchievement(name, true);
    }

    public static void Paused()
    {
        AddStat("paused", 1);
    }

    public static void TankDestroyed()
    {
        AddStat("tanksDestroyed", 1);
    }

    public static void Achtung()
    {
        SetAchievement("achtung");
    }

    public static void Destroy300kAndWin()
    {
        SetAchievement("destroy300kAndWin", false);
    }

    public static void Supercrash()
    {
        SetAchievement("supercrash", false);
    }

    public static void Crash10TrainsAndWin()
    {
        SetAchievement("crash10TrainsAndWin", false);
    }

    public static void Visit8Depots()
    {
        SetAchievement("visit8Depots");
    }

    /// <summary>
    /// The cheat and zen checks come before the log line, so suppressed achievements leave no log
    /// entry.
    /// </summary>
    public static void SetAchievement(string name, bool save)
    {
        if (IsCheated)
        {
            return;
        }
        if (The.ZenMode)
        {
            return;
        }

        Debug.Log(string.Format("SetAchievement({0})", name));

        Vnd.Env.Gog.GogEnvironment.Instance.Achieve(name);
    }

    /// <summary>
    /// Logs whether a high-score submission succeeded.
    /// </summary>
    public static void ProcessHighScore(bool result)
    {
        if (!result)
        {
            Debug.Log("Highscore failed to set");
        }
        else
        {
            Debug.Log("Highscore set");
        }
    }

    public static void SetHighScore(string name, int value)
    {
        if (IsCheated)
        {
            return;
        }
    }

    /// <summary>
    /// IsCheated is checked here and again in the three-argument overload it calls; zen mode is
    /// checked only there.
    /// </summary>
    static void AddStat(string name, int delta)
    {
        if (IsCheated)
        {
            return;
        }
        AddStat(name, delta, true);
    }

    static void AddStat(string name, int delta, bool save)
    {
        if (IsCheated)
        {
            return;
        }
        if (The.ZenMode)
        {
            return;
        }
        Vnd.Env.Gog.GogEnvironment.Instance.StatAdd(name, delta);
    }

    static void SetStat(string name, int value)
    {
        if (IsCheated)
        {
            return;
        }
        SetStat(name, value, true);
    }

    /// <summary>
    /// Logs the name and value before forwarding, after both early returns.
    /// </summary>
    static void SetStat(string name, int value, bool save)
    {
        if (IsCheated)
        {
            return;
        }
        if (The.ZenMode)
        {
            return;
        }

        Debug.Log(string.Format("SetStat({0}) = {1}", name, value));

        Vnd.Env.Gog.GogEnvironment.Instance.StatSet(name, value);
    }

    /// <summary>
    /// StoreStats is called directly, without the cheat check the update methods use.
    /// </summary>
    public static void Save()
    {
        if (!SteamPlayerPrefs.IsSteamAvailable)
        {
            return;
        }
        if (The.ZenMode)
        {
            return;
        }
        UnityEngine.Debug.Log("Stats saved");
        SteamUserStats.StoreStats();
    }

    public static string GetSteamUserId()
    {
        if (!SteamPlayerPrefs.IsSteamAvailable)
        {
            return null;
        }

        CSteamID id = SteamUser.GetSteamID();

        id.ToString();
        return null;
    }

    /// <summary>
    /// False whenever The.Game evaluates false, so updates are not blocked in that case.
    /// </summary>
    static bool IsCheated
    {
        get
        {
            return The.Game && The.Game.Cheated;
        }
    }
}
