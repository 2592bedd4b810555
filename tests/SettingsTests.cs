/*
 * Checks what outlives a run and what reaches outside services. Options and progress are saved to
 * PlayerPrefs and read back by Play.Again after PlayerPrefs.Reload, including progress written in
 * an older binary layout. Demo handling and the first-run language are checked in separate host
 * processes. The tests also cover stats and achievements, error reports posted over HTTP, worker
 * threads that report back to the main thread, and the logger. Host and HostIn start Host.dll with
 * dotnet, feed it commands on standard input and return what it printed, each run on a prefs file
 * of its own. ReporterRun is the program a test runs as a child process, to see what is written
 * when that process ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Vnd.Env.Gog;
using Xunit;

/// <summary>Settings and progress that outlive a run, the default language, stats, error reports, workers and the logger.</summary>
public class SettingsTests
{
	[Fact]
	public void SettingsChangedInTheOptionsDialogAreReadBackOnASecondRun()
	{
		try
		{
			var play = Play.Scene("level_1_1");
			// One chain sets every option, applies them, picks a language, binds Field1 to K and
			// closes back to the game.
			play.Type("wait 1", "click BeginButton", "click MenuButton", "wait 1", "click SettingsButton", "wait 1",
				"slider EffectsSlider 0.2", "slider MusicSlider 0.1", "slider ScrollSpeedSlider 80", "click InvertZoomToggle",
				"click ColorblindToggle", "slider QualitySlider 5", "slider InterfaceScaleSlider 0.9", "click ApplyButton",
				"click LanguageCombobox", "click LanguageButton(Clone) 3", "click Field1", "key K", "click CloseButton", "click ContinueButton");

			// Rereading the prefs means the second run sees only what was actually saved, not
			// values still held in memory.
			PlayerPrefs.Reload();
			play = Play.Again("level_1_1");
			// K, bound in the first run, now opens the menu dialog, which shows that the binding
			// was saved.
			play.Type("wait 1", "click BeginButton", "key K", "wait 1");
			Assert.True(MenuDialog.Visible);
			play.Type("click SettingsButton", "wait 1");
			var dialog = Play.All<OptionsDialog>().Single();
			// The quality and interface scale were applied before closing, so they come back as
			// well.
			Assert.Equal(new[] { 0.2f, 0.1f, 80f, 5f, 0.9f },
				new[] { dialog.soundSlider, dialog.musicSlider, dialog.scrollSpeedSlider, dialog.qualitySlider, dialog.intefraceScaleSlider }.Select(s => s.value));
			Assert.True(dialog.invertZoomToggle.isOn && dialog.colorblindToggle.isOn);
			Assert.Equal(Locale.Locales.German, Settings.Language);
			Assert.Contains("Value1: K", play.Screen());
			play.Type("click CloseButton", "click ContinueButton");
		}
		finally
		{
			Settings.Language = Locale.Locales.English;
		}
	}

	[Fact]
	public void AWonLevelIsSavedAndASecondRunsMenuShowsItWithItsStamp()
	{
		var play = Play.Scene("level_1_1");
		play.Type("wait 1", "click BeginButton", "wait 2");
		// The waits let the won level save before the menu run starts.
		The.Game.EndWithVictory(false);
		play.Type("wait 1");

		PlayerPrefs.Reload();
		play = Play.Again("menu");
		Assert.Equal(new[] { "Lake", "Lighthouse" }, Names(play.Type("wait 6", "show")));
		Assert.Single(UnityEngine.GameObject.Find("Stample001").transform.Cast<Transform>(), t => t.name == "Stamp");
		Assert.True(Storage.GetLevel(0, 0).passed);
		Assert.Equal(new[] { "NoCrashes" }, Storage.GetLevel(0, 0).bonusesPassed);
	}

	[Fact]
	public void ProgressSavedInTheOlderFormatLoadsAndShortOrMissingSeasonsTakeTheDefaults()
	{
		// Builds progress in the older layout: a true flag before each season and before each
		// level, four ints per level, an optional stamp, and false flags to end each season and
		// the whole list.
		var stream = new MemoryStream();
		using (var writer = new BinaryWriter(stream))
		{
			// No version: the first flag is "more seasons". The first season is whole, the second
			// has three levels only, and the other three are missing.
			foreach (var levels in new[] { 6, 3 })
			{
				writer.Write(true);
				for (var i = 0; i < levels; i++)
				{
					writer.Write(true);
					writer.Write(i < 3); // available
					writer.Write(i < 2); // passed
					writer.Write(i == 5); // sandbox
					// The second int is read back as opensLevel: for i = 0 it writes 1, which the
					// last assertion checks.
					foreach (var opens in new[] { 0, i + 1, -1, -1 })
						writer.Write(opens);
					writer.Write(i == 1); // a stamp
					if (i == 1)
					{
						writer.Write("RailsPainted");
						writer.Write(false);
					}
					writer.Write(false); // new stamps
				}
				writer.Write(false);
			}
			writer.Write(false);
		}
		// Play.Scene first gives a fresh prefs file, and the blob is saved into it before
		// Play.Again loads it.
		Play.Scene("level_1_1");
		PlayerPrefs.SetString("storage.levels", Convert.ToBase64String(stream.ToArray()));
		PlayerPrefs.Save();

		var play = Play.Again("menu");
		// The first season was written with its first three levels available, so three names are
		// shown, sorted.
		Assert.Equal(new[] { "Chateau", "Lake", "Lighthouse" }, Names(play.Type("wait 6", "show")));
		Assert.Single(UnityEngine.GameObject.Find("Stample004").transform.Cast<Transform>(), t => t.name == "Stamp");
		// All five seasons come back with six levels each, although only the first was written
		// whole.
		Assert.Equal(new[] { 6, 6, 6, 6, 6 }, Storage.Levels.Select(s => s.Count));
		// The short second season was written with level 0 available, yet it reads false: a short
		// season takes the defaults instead of keeping what was written.
		Assert.False(Storage.GetLevel(1, 0).available);
		Assert.True(Storage.GetLevel(1, 0).opensLevel == 1 && Storage.GetLevel(4, 4).opensLevel == 5);
	}

	[Fact]
	public void ADemoRunOpensEveryLevel()
	{
		// The demo argument makes all six levels of the first season show.
		var screen = Host("menu demo", "english", "wait 5", "click Title001", "wait 3", "show");
		Assert.Equal(6, Names(screen).Length);
	}

	[Fact]
	public void AGameInstalledInAFolderNamedDemoOrWindowIsNoDemoNorSafeMode()
	{
		// The folder's name contains both demo and window; the host's files are copied into it and
		// the folder is deleted after the run.
		var folder = Path.Combine(Path.GetTempPath(), "tests-" + Environment.ProcessId, "demo-window");
		Directory.CreateDirectory(folder);
		foreach (var file in new[] { "Host.dll", "Host.runtimeconfig.json", "Program.dll", "Stubs.dll" })
			File.Copy(Path.Combine(AppContext.BaseDirectory, file), Path.Combine(folder, file), true);
		var screen = HostIn(folder, "menu", "english", "wait 5", "click Title001", "wait 3", "show");
		Directory.Delete(Path.GetDirectoryName(folder), true);
		Assert.Single(Names(screen));
		Assert.DoesNotContain("Entering safe mode", screen);
	}

	[Fact]
	public void AFirstRunSpeaksThePlatformsLanguageOrEnglish()
	{
		// The platform locale is matched regardless of case, and an unknown one falls back to
		// English.
		Assert.Contains("LevelName: See", Host("level_1_1", "GERMAN", "wait 1", "show"));
		Assert.Contains("LevelName: Lake", Host("level_1_1", "klingon", "wait 1", "show"));
	}

	[Fact]
	public void WhatTheGameSetsWithoutSavingIsWrittenWhenItsProcessEnds()
	{
		// Runs the tests' own assembly, which is ReporterRun, with a prefs file of its own and a
		// one-minute limit.
		var file = Path.Combine(Path.GetTempPath(), "tests-exit-playerprefs-" + Environment.ProcessId + ".json");
		File.Delete(file);
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Tests.dll")) { UseShellExecute = false };
		start.Environment["PLAYERPREFS_FILE"] = file;
		using (var run = Process.Start(start))
			Assert.True(run.WaitForExit(60000), "the run did not end");
		// The reporter never saved its user id, so the id can appear in the file only because the
		// values set were written when the process ended.
		Assert.Contains("unity-plus-error-reporter-user-id", File.ReadAllText(file));
	}

	[Fact]
	public void StatsAndAchievementsOfAPlayedLevelReachTheService()
	{
		// Service stats build up across tests in the same process, so this test compares against a
		// snapshot.
		var before = Stats();
		var play = Play.Scene("level_1_1");
		play.Type("wait 1", "click BeginButton", "click BuildButton", "cell 6 5", "press", "cell 6 6", "cell 15 5", "lift", "wait 3",
			"click ControlButton", "wait 5", "click CityButton 1", "click CityButton 2", "click CityButton 3", "wait 20",
			"click PauseButton", "wait 1", "click ResumeButton");
		The.Game.EndWithVictory(false);
		play.Type("wait 1");

		// Keeps only changed stats, as differences; a key missing from the snapshot counts from 0,
		// so 0 before and 11 after gives 11.
		var added = Stats().Where(s => s.Value != before.GetValueOrDefault(s.Key)).ToDictionary(s => s.Key, s => s.Value - before.GetValueOrDefault(s.Key));
		Assert.Equal(11, added["railTilesBuilt"]);
		Assert.Equal(1, added["trainsDelivered"]);
		Assert.True(added["moneyEarned"] > 0);
		// This is the total, not a difference.
		Assert.Equal(1, Stats()["stampsCollected"]);
		Assert.True(added["paused"] >= 1);
		Assert.Contains("firstTrainWentLast", GogEnvironment.Instance.Achievements);
	}

	[Fact]
	public void AWonLevelSetsItsRailCountAsTheStatNotAddsIt()
	{
		// The same level is won twice with the same rails, so the stat must equal one level's rail
		// count and not twice it.
		for (var i = 0; i < 2; i++)
		{
			var play = Play.Scene("level_1_2");
			play.Type("wait 1", "click BeginButton", "click BuildButton", "cell 6 5", "press", "cell 6 8", "lift", "wait 1");
			The.Game.EndWithVictory(false);
			play.Type("wait 1");
		}
		Assert.True(The.Game.Rails.Count > 0);
		Assert.Equal(The.Game.Rails.Count, GogEnvironment.Instance.Stats["maxRailsOnWonLevel"]);
	}

	[Fact]
	public void ACheatedGameOrZenModeReportsNothing()
	{
		var before = Stats();
		var achievements = GogEnvironment.Instance.Achievements.Count;
		var play = Play.Scene("level_1_1");
		// Holding these four keys together marks the game as cheated, as the next assertion
		// checks.
		play.Type("wait 1", "click BeginButton", "hold R", "hold I", "hold C", "hold H", "release R", "release I", "release C", "release H",
			"click BuildButton", "cell 6 5", "press", "cell 6 6", "cell 15 5", "lift", "wait 3", "click PauseButton", "wait 1", "click ResumeButton");
		Assert.True(The.Game.Cheated);
		The.Game.EndWithVictory(false);
		play.Type("wait 1");
		Assert.Equal(before, Stats());

		play = Play.Scene("menu");
		try
		{
			// The longer waits let the book open before the switch and swap to the Zen book after
			// it.
			play.Type("wait 5", "click ModeButton", "wait 6", "click Mark1_1(Clone)", "wait 3");
			Assert.True(The.ZenMode && !The.Game.Cheated);
			play.Type("click BuildButton", "cell 6 5", "press", "cell 6 6", "cell 15 5", "lift", "wait 3", "click PauseButton", "wait 1", "click ResumeButton");
			Assert.True(The.Game.Rails.Count > 0);
			Assert.Equal(before, Stats());
			Assert.Equal(achievements, GogEnvironment.Instance.Achievements.Count);
		}
		finally
		{
			The.ZenMode = false;
		}
	}

	[Fact]
	public async System.Threading.Tasks.Task LoggedErrorsAndExceptionsArePostedToTheReportAddress()
	{
		// Binding to port 0 finds a free port; the probe is stopped so that HttpListener can take
		// the port, and its prefix must end with a slash.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		var uri = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/report/";
		probe.Stop();
		using var listener = new HttpListener();
		listener.Prefixes.Add(uri);
		listener.Start();

		Play.Scene("level_1_1");
		ErrorReporter.Init(uri, "Trains", The.version, "player", () => "support");
		// A plain log is not reported, so exactly two posts are expected.
		UnityEngine.Debug.Log("all is well");
		UnityEngine.Debug.LogError("boom");
		UnityEngine.Debug.LogException(new InvalidOperationException("bang"));

		var posts = new List<System.Collections.Specialized.NameValueCollection>();
		for (var i = 0; i < 2; i++)
		{
			var context = await listener.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(10));
			Assert.Equal("POST", context.Request.HttpMethod);
			posts.Add(System.Web.HttpUtility.ParseQueryString(await new StreamReader(context.Request.InputStream).ReadToEndAsync()));
			context.Response.Close();
		}
		// The two posts may arrive in either order, so the messages are sorted before comparing.
		Assert.Equal(new[] { "InvalidOperationException: bang", "boom" }, posts.Select(p => p["message"]).OrderBy(m => m, StringComparer.Ordinal));
		var post = posts.First(p => p["message"] == "boom");
		// The user id sent is the one the reporter stored in PlayerPrefs.
		Assert.Equal(new[] { "Trains", The.version, "player", "support", PlayerPrefs.GetString("unity-plus-error-reporter-user-id") },
			new[] { post["application"], post["version"], post["userData"], post["supportData"], post["userId"] });
		Assert.False(string.IsNullOrEmpty(post["userId"]) || string.IsNullOrEmpty(post["trace"]));
	}

	[Fact]
	public void AWorkersResultAndATimeoutComeBackOnTheMainThreadInALaterFrame()
	{
		var play = Play.Scene("level_1_1");
		var main = Environment.CurrentManagedThreadId;
		var results = new List<(object, int)>();
		var timeouts = 0;
		// The first worker returns its own thread id; the second sleeps past its 50 ms timeout, so
		// only its timeout callback should run, once.
		Threading.Start(done => done(Environment.CurrentManagedThreadId), r => results.Add((r, Environment.CurrentManagedThreadId)));
		Threading.Start(done => Thread.Sleep(2000), r => results.Add((r, 0)), TimeSpan.FromMilliseconds(50), () => timeouts++);
		// No frame runs during this sleep, so nothing is delivered even though the first worker
		// has long finished.
		Thread.Sleep(300);
		Assert.Empty(results);

		// Half a second of frames delivers the first result on the main thread and fires the
		// timeout; the sleeping worker's result never arrives.
		play.Type("wait 0.5");
		var (worker, thread) = Assert.Single(results);
		Assert.NotEqual(main, worker);
		Assert.Equal(main, thread);
		Assert.Equal(1, timeouts);
	}

	[Fact]
	public void AWorkerThatEndsAfterItsSceneIsGoneLeavesTheNextScenesWorkerAlone()
	{
		Play.Scene("level_1_1");
		var results = new List<object>();
		using ManualResetEventSlim goOld = new(), ended = new(), goNew = new();
		// This worker belongs to level_1_1 and finishes only after level_1_2 has loaded; ended
		// confirms that it called done.
		Threading.Start(done => { goOld.Wait(); done("old"); ended.Set(); }, results.Add);
		var play = Play.Scene("level_1_2");
		Threading.Start(done => { goNew.Wait(); done("new"); }, results.Add);
		goOld.Set();
		Assert.True(ended.Wait(5000));
		play.Type("wait 0.1");
		// The old scene's result is dropped rather than delivered to the new scene.
		Assert.Empty(results);
		goNew.Set();
		// Frames run for up to five seconds, at 50 a second, until the new worker's result
		// arrives.
		Assert.True(play.Until(() => results.Count > 0, 5));
		Assert.Equal(new object[] { "new" }, results);
	}

	[Fact]
	public void TheLoggerWritesToTheEnginesLog()
	{
		var logged = new List<(string, LogType)>();
		Application.LogCallback record = (message, trace, type) => logged.Add((message, type));
		Application.logMessageReceived += record;
		try
		{
			Logger.Log("note");
			Logger.LogError("fault");
		}
		finally
		{
			Application.logMessageReceived -= record;
		}
		Assert.Equal(new[] { ("note", LogType.Log), ("fault", LogType.Error) }, logged);
	}

	/// <summary>
	/// A copy, so later changes to the service's stats do not alter a snapshot.
	/// </summary>
	private static Dictionary<string, int> Stats() { return GogEnvironment.Instance.Stats.ToDictionary(s => s.Key, s => s.Value); }

	/// <summary>The level names on the menu's open page, in alphabetical order.</summary>
	private static string[] Names(string screen)
	{
		// Substring(6) drops the "Name: " prefix; ordinal sorting keeps the order independent of
		// culture.
		return screen.Split('\n').Where(l => l.StartsWith("Name: ")).Select(l => l.Substring(6).Trim()).OrderBy(n => n, StringComparer.Ordinal).ToArray();
	}

	/// <summary>A run of the host program itself, with fresh saved settings, typed commands and what it printed.</summary>
	private static string Host(string arguments, string locale, params string[] commands)
	{
		return HostIn(AppContext.BaseDirectory, arguments, locale, commands);
	}

	/// <summary>The same, with the host program run from the given folder.</summary>
	private static string HostIn(string folder, string arguments, string locale, params string[] commands)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(folder, "Host.dll") + " " + arguments)
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
		};
		start.Environment["PLAYERPREFS_FILE"] = Path.Combine(Path.GetTempPath(), "tests-host-playerprefs-" + Environment.ProcessId + ".json");
		start.Environment[GogEnvironment.LocaleVariable] = locale;
		// Deleting the prefs file makes every host run a first run.
		File.Delete(start.Environment["PLAYERPREFS_FILE"]);
		using var host = Process.Start(start);
		host.StandardInput.Write(string.Join("\n", commands) + "\n");
		// Closing standard input lets the host reach the end of its commands.
		host.StandardInput.Close();
		// Output is read while the host runs, so a full output pipe cannot stall it before it
		// exits.
		var output = host.StandardOutput.ReadToEndAsync();
		Assert.True(host.WaitForExit(60000), "the host did not end");
		return output.Result;
	}
}

/// <summary>
/// The tests' own program, which a test runs as a process of its own: the error reporter, started
/// as the game's start would, sets its user id without saving it, and the process ends.
/// </summary>
public static class ReporterRun
{
	public static void Main()
	{
		// The empty log type list leaves the reporter with no log types to report.
		ErrorReporter.Init("http://localhost/", "Trains", "test", logTypes: new LogType[0]);
	}
}
