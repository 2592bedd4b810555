// Stand-in for Steamworks.NET (namespace Steamworks), the Steam client API: only the members
// SteamStats calls. Steam is never switched on here (see SteamPlayerPrefs), so the calls answer
// as a client that is not running: nothing is requested, stored or unlocked.
namespace Steamworks
{
	public struct CSteamID
	{
		public ulong m_SteamID;

		public CSteamID(ulong id)
		{
			m_SteamID = id;
		}

		public override string ToString()
		{
			return m_SteamID.ToString();
		}
	}

	public static class SteamUser
	{
		/// <summary>
		/// No user is signed in: the invalid id 0.
		/// </summary>
		public static CSteamID GetSteamID()
		{
			return new CSteamID(0);
		}
	}

	public static class SteamUserStats
	{
		/// <summary>
		/// False: no request was sent.
		/// </summary>
		public static bool RequestCurrentStats()
		{
			return false;
		}

		/// <summary>
		/// False, with achieved false: no stats have arrived.
		/// </summary>
		public static bool GetAchievement(string name, out bool achieved)
		{
			achieved = false;
			return false;
		}

		/// <summary>
		/// False: nothing was stored.
		/// </summary>
		public static bool StoreStats()
		{
			return false;
		}
	}
}
