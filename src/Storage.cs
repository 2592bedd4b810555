/*
 * Holds the player's level progress in memory between StartSession and EndSession, as a list of
 * seasons that each hold a list of levels. StartSession loads it once. A "demo" command-line
 * argument selects a fixed set with every level available; otherwise two stored copies read
 * through SteamPlayerPrefs are decoded, merged and kept. Save writes the state in memory back as
 * Base64 of a flag-delimited binary stream that DeserializeLevels reads. The accessors and
 * LevelData.OpenLevel work on this shared state, so StartSession must run first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Storage
{
    private const string LevelsStorage = "storage.levels";

    private static List<List<LevelData>> _levels = null;

    public static void StartSession()
    {
        SteamPlayerPrefs.TryToReinitializeIfNeeded();
        // A session that is already loaded is kept, so later calls only reinitialize the prefs.
        if (_levels != null)
            return;

        string[] args = Environment.GetCommandLineArgs();
        if (args != null)
        {
            // The first argument is the program's own path, which may hold the word too.
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i].IndexOf ("demo") != -1)
                {
                    _levels = DemoLevels;
                    return;
                }
            }
        }

        // The two reads differ only in their third argument; progress found in either copy is kept
        // after the merge.
        List<List<LevelData>> cloudLevels = DeserializeLevels (SteamPlayerPrefs.GetString (LevelsStorage, string.Empty, false));
        List<List<LevelData>> localLevels = DeserializeLevels (SteamPlayerPrefs.GetString (LevelsStorage, string.Empty, true));

        MergeLevels (cloudLevels, localLevels);

        _levels = cloudLevels;
    }

    /// <summary>
    /// Decodes the format that Save writes, then repairs the result against DefaultLevels. Missing
    /// seasons are appended, seasons with a different level count are replaced whole, and the first
    /// level of each following season is unlocked again.
    /// </summary>
    private static List<List<LevelData>> DeserializeLevels (string descriptor)
    {
        List<List<LevelData>> levels;

	    // An empty string means nothing is stored.
	    if (descriptor == string.Empty)
	    {
	        return DefaultLevels;
	    }

		byte[] bytes = Convert.FromBase64String(descriptor);
		using (MemoryStream stream = new MemoryStream(bytes))
		using (BinaryReader reader = new BinaryReader(stream))
		{
			
			levels = new List<List<LevelData>>();
			// Data written before versioning begins with true, the flag for the first season, so a
			// leading false marks the versioned form, which has an Int32 version next.
			var more = reader.ReadBoolean();
			int version = 0;
			if (!more)
			{
				// Versioned format
				version = reader.ReadInt32();
				more = reader.ReadBoolean();
			}

			while (more)
			{
				var list = new List<LevelData>();
				// Each level and each bonus entry is preceded by a true flag, and each list ends
				// with false.
				while (reader.ReadBoolean())
				{
					// level
					var data = new LevelData();
					data.available = reader.ReadBoolean();
					data.passed = reader.ReadBoolean();
					data.sandbox = reader.ReadBoolean();
					data.opensSeason = reader.ReadInt32();
					data.opensLevel = reader.ReadInt32();
					data.opensAnotherSeason = reader.ReadInt32();
					data.opensAnotherLevel = reader.ReadInt32();
					// The score fields exist only from version 1 on; older data keeps score 0 and
					// newScore false.
					if (version >= 1)
					{
						data.score = reader.ReadInt32();
						data.newScore = reader.ReadBoolean();
					}
					while (reader.ReadBoolean()) // bonus
						data.bonusesPassed.Add(reader.ReadString());
					while (reader.ReadBoolean()) // newBonus
						data.newBonusesPassed.Add(reader.ReadString());
					list.Add(data);
				}
				levels.Add(list);
                more = reader.ReadBoolean();
			}
        }

        // DefaultLevels builds a new list on every access, so entries copied from it are fresh
        // objects and changing them affects no other call.
        while (levels.Count < DefaultLevels.Count)
            levels.Add (DefaultLevels[levels.Count]);

        for (int i = 0; i < levels.Count; i++) {
            if (levels[i].Count != DefaultLevels[i].Count)
                levels[i] = DefaultLevels[i];
        }

	    // When the first level opens no level, the stored progress is dropped for defaults, and
	    // the second level of the first season is also made available.
	    if (levels[0][0].opensLevel == -1)
        {
            levels = DefaultLevels;
            levels[0][1].available = true;
        }
       
	    // Repeats the unlock that OpenLevel makes when a season's fifth level is passed, so passed
	    // data whose next season stayed locked gets that season's first level.
	    if (levels[0][4].passed)
	        levels[1][0].available = true;
        if (levels[1][4].passed)
            levels[2][0].available = true;
        if (levels[2][4].passed)
            levels[3][0].available = true;
        if (levels[3][4].passed)
            levels[4][0].available = true; 

        return levels;
    }

    public static void Save()
    {
        if (_levels == null)
            return;
        

		using (MemoryStream stream = new MemoryStream())
		using (BinaryWriter writer = new BinaryWriter(stream))
		{
			// Starts with false and version 1, so DeserializeLevels takes the versioned path and
			// reads the score fields.
			writer.Write(false); // more
			writer.Write(1); // Version
			foreach (var list in _levels)
			{
				writer.Write(true); // more
				foreach (var level in list)
				{
					writer.Write(true); // more level
					writer.Write(level.available);
					writer.Write(level.passed);
					writer.Write(level.sandbox);
					writer.Write(level.opensSeason);
					writer.Write(level.opensLevel);
					writer.Write(level.opensAnotherSeason);
					writer.Write(level.opensAnotherLevel);
					writer.Write(level.score); // Version 1
					writer.Write(level.newScore); // Version 1
					// bonus
					foreach (var passed in level.bonusesPassed)
					{
						writer.Write(true); // more bonus
						writer.Write(passed);
					}
					writer.Write(false); // more bonus
					// newBonus
					foreach (var passed in level.newBonusesPassed)
					{
						writer.Write(true); // more newBonus
						writer.Write(passed);
					}
					writer.Write(false); // more newBonus
				}
				writer.Write(false); // more level
			}
			// Ends the season list; the reader stops at this flag.
			writer.Write(false); // more
			
			var descriptor = Convert.ToBase64String(stream.GetBuffer());
			SteamPlayerPrefs.SetString(LevelsStorage, descriptor);
		}
    }

    /// <summary>
    /// Writes progress and then drops it, so the next StartSession loads it from storage again.
    /// </summary>
    public static void EndSession()
    {
        SteamPlayerPrefs.TryToReinitializeIfNeeded();
        Save();
        _levels = null;
    }

    public static int SeasonsCount()
    {
        return _levels.Count;
    }

    public static int LevelsCount(int season)
    {
        return _levels[season].Count;
    }

    public static LevelData GetLevel(int season, int level)
    {
        return _levels[season][level];
    }

    /// <summary>
    /// Replaces progress with fresh defaults and stores them at once.
    /// </summary>
    public static void ResetPropgress()
    {
        _levels = DefaultLevels;
        Save();
    }

    public static List<List<LevelData>> Levels
    {
        get { return _levels; }
    }

    /// <summary>
    /// Progress for one level. The opens fields name up to two levels, as season and level indices,
    /// that are unlocked when this one is passed, with -1 meaning none.
    /// </summary>
    public class LevelData
    {
        public LevelData ()
            : this (false)
        {
        }

        /// <summary>
        /// A sandbox level that unlocks nothing.
        /// </summary>
        public LevelData (bool sandbox)
            : this (-1, -1, -1, -1, false, sandbox)
        {
        }

        public LevelData (int opensSeason, int opensLevel)
            : this(opensSeason, opensLevel, -1, -1, false, false)
        {
        }

        public LevelData (int opensSeason, int opensLevel, bool available)
            : this(opensSeason, opensLevel, -1, -1, available, false)
        {
        }

        public LevelData (int opensSeason, int opensLevel, int opensAnotherSeason, int opensAnotherLevel)
            : this(opensSeason, opensLevel, opensAnotherSeason, opensAnotherLevel, false, false)
        {
        }

        public LevelData (int opensSeason, int opensLevel, int opensAnotherSeason, int opensAnotherLevel, bool available, bool sandbox)
        {
            this.opensLevel = opensLevel;
            this.opensSeason = opensSeason;
            this.opensAnotherLevel = opensAnotherLevel;
            this.opensAnotherSeason = opensAnotherSeason;
            this.available = available;
            this.sandbox = sandbox;
        }

        public bool available = false;
        public bool passed = false;
        public bool sandbox = false;
        public int opensSeason;
        public int opensLevel;
        public int opensAnotherSeason;
        public int opensAnotherLevel;
        public int score = 0;
        public bool newScore = false;

        public UniqueList<string> bonusesPassed = new UniqueList<string>();
        public UniqueList<string> newBonusesPassed = new UniqueList<string>();

        /// <summary>
        /// For the default first season's fifth level, built as (0, 5, 1, 0), this makes season 0
        /// level 5 and season 1 level 0 available, then marks this level passed.
        /// </summary>
        public void OpenLevel()
        {
            if (opensSeason >= 0 && opensLevel >= 0)
                _levels[opensSeason][opensLevel].available = true;
            if (opensAnotherSeason >= 0 && opensAnotherLevel >= 0)
                _levels[opensAnotherSeason][opensAnotherLevel].available = true;
            passed = true;
        }
    }

    /// <summary>
    /// Five seasons of six levels each. The first level of the first season starts available, and
    /// each of the first five levels opens the next one. The fifth also opens the next season's
    /// first level, except in the last season, and the sixth is a sandbox.
    /// </summary>
    private static List<List<LevelData>> DefaultLevels => new List<List<LevelData>>
    {
        new List<LevelData>
        {
            new LevelData (0, 1, true),
            new LevelData (0, 2),
            new LevelData (0, 3),
            new LevelData (0, 4),
            new LevelData (0, 5, 1, 0),
            new LevelData (true),
        },

        new List<LevelData>
        {
            new LevelData (1, 1),
            new LevelData (1, 2),
            new LevelData (1, 3),
            new LevelData (1, 4),
            new LevelData (1, 5, 2, 0),
            new LevelData (true),
        },

        new List<LevelData>
        {
            new LevelData (2, 1),
            new LevelData (2, 2),
            new LevelData (2, 3),
            new LevelData (2, 4),
            new LevelData (2, 5, 3, 0),
            new LevelData (true),
        },

        new List<LevelData>
        {
            new LevelData (3, 1),
            new LevelData (3, 2),
            new LevelData (3, 3),
            new LevelData (3, 4),
            new LevelData (3, 5, 4, 0),
            new LevelData (true),
        },

        new List<LevelData>
        {
            new LevelData (4, 1),
            new LevelData (4, 2),
            new LevelData (4, 3),
            new LevelData (4, 4),
            new LevelData (4, 5),
            new LevelData (true),
        },
    };

    /// <summary>
    /// Folds b into a. The passed and available flags become true in a when either list has them
    /// set, and b's passed bonuses are added to a's list. Scores and new-bonus lists come from a
    /// only.
    /// </summary>
    private static void MergeLevels(List<List<LevelData>> a, List<List<LevelData>> b)
    {
        for (int season = 0; season < a.Count; season++)
        {
            var las = a[season];
            var lbs = b[season];
            for (int level = 0; level < las.Count; level++)
            {
                var la = las[level];
                var lb = lbs[level];
                if (lb.passed)
                    la.passed = true;
                if (lb.available)
                    la.available = true;
                for (int bonus = 0; bonus < lb.bonusesPassed.Count; bonus++)
                    la.bonusesPassed.Add (lb.bonusesPassed[bonus]);
            }
        }
    }

    /// <summary>
    /// Every level starts available here, and the fourth season's fifth level opens no following
    /// season. Unlike DefaultLevels, this is one shared instance, so changes to it last for the
    /// whole process.
    /// </summary>
    private static readonly List<List<LevelData>> DemoLevels = new List<List<LevelData>>
    {
        {
            new List<LevelData>
            {
                { new LevelData (0, 1, -1, -1, true, false)},
                { new LevelData (0, 2, -1, -1, true, false)},
                { new LevelData (0, 3, -1, -1, true, false)},
                { new LevelData (0, 4, -1, -1, true, false)},
                { new LevelData (0, 5, 1, 0, true, false)},
                { new LevelData (-1, -1, -1, -1, true, true)},
            }
        },
        {
            new List<LevelData>
            {
                { new LevelData (1, 1, -1, -1, true, false)},
                { new LevelData (1, 2, -1, -1, true, false)},
                { new LevelData (1, 3, -1, -1, true, false)},
                { new LevelData (1, 4, -1, -1, true, false)},
                { new LevelData (1, 5, 2, 0, true, false)},
                { new LevelData (-1, -1, -1, -1, true, true)},
            }
        },
        {
            new List<LevelData>
            {
                { new LevelData (2, 1, -1, -1, true, false)},
                { new LevelData (2, 2, -1, -1, true, false)},
                { new LevelData (2, 3, -1, -1, true, false)},
                { new LevelData (2, 4, -1, -1, true, false)},
                { new LevelData (2, 5, 3, 0, true, false)},
                { new LevelData (-1, -1, -1, -1, true, true)},
            }
        },
        {
            new List<LevelData>
            {
                { new LevelData (3, 1, -1, -1, true, false)},
                { new LevelData (3, 2, -1, -1, true, false)},
                { new LevelData (3, 3, -1, -1, true, false)},
                { new LevelData (3, 4, -1, -1, true, false)},
                { new LevelData (3, 5, -1, -1, true, false)},
                { new LevelData (-1, -1, -1, -1, true, true)},
            }
        },
        {
            new List<LevelData>
            {
                { new LevelData (4, 1, -1, -1, true, false)},
                { new LevelData (4, 2, -1, -1, true, false)},
                { new LevelData (4, 3, -1, -1, true, false)},
                { new LevelData (4, 4, -1, -1, true, false)},
                { new LevelData (4, 5, -1, -1, true, false)},
                { new LevelData (-1, -1, -1, -1, true, true)},
            }
        },
    };
}
