// Stand-in for the GOG Galaxy environment library (Vnd.Env.Gog), the sign-in and achievements
// service: it checks no ownership and keeps what it is told in memory.
using System;
using System.Collections.Generic;

namespace Vnd.Env.Gog
{
	public class GogEnvironment
	{
		/// <summary>
		/// Environment variable holding the user's language as Steam names it ("english",
		/// "german", ...). Unset means no language, and the game falls back to English.
		/// </summary>
		public const string LocaleVariable = "GOG_LOCALE";

		private static readonly GogEnvironment _instance = new GogEnvironment();

		private readonly HashSet<string> _achievements = new HashSet<string>();
		private readonly Dictionary<string, int> _stats = new Dictionary<string, int>();

		public static GogEnvironment Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Read at each call, so a change of the variable is seen at once; null when unset.
		/// </summary>
		public string LocaleId
		{
			get { return Environment.GetEnvironmentVariable(LocaleVariable); }
		}

		/// <summary>
		/// Achievements unlocked so far.
		/// </summary>
		public IReadOnlySet<string> Achievements
		{
			get { return _achievements; }
		}

		/// <summary>
		/// Each stat's last set value plus the values added to it since.
		/// </summary>
		public IReadOnlyDictionary<string, int> Stats
		{
			get { return _stats; }
		}

		public void Achieve(string name)
		{
			_achievements.Add(name);
		}

		public void StatAdd(string name, int value)
		{
			int sum;
			_stats.TryGetValue(name, out sum);
			_stats[name] = sum + value;
		}

		public void StatSet(string name, int value)
		{
			_stats[name] = value;
		}
	}
}
