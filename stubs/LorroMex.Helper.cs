// Small working replacement of the maker's LorroMex.Helper library (not the original), with the
// members FastClick calls: log file, clocks and localization.
using System;
using System.Collections.Generic;
using System.IO;
using LorroMex.Helper.Localization;

namespace LorroMex.Helper {
	public delegate void Callback();

	public static class FmDebug {
		internal static string LogFile;

		public static void LogMethod(bool isError, string format, params object[] args) {
			File.AppendAllText(LogFile, (isError ? "Error: " : "") + string.Format(format, args) + Environment.NewLine);
		}
	}

	/// <summary>Calls back once Signal came count times within the span.</summary>
	public class FmDelegateCaller {
		TimeSpan span;
		int count;
		Callback callback;
		List<float> signals = new List<float>();

		public FmDelegateCaller(TimeSpan span, int count, Callback callback) {
			this.span = span;
			this.count = count;
			this.callback = callback;
		}

		public void Signal() {
			float now = FmStopwatch.Clock();
			signals.Add(now);
			signals.RemoveAll(t => now - t > span.TotalSeconds);
			if(signals.Count >= count) {
				signals.Clear();
				callback();
			}
		}
	}

	/// <summary>A stopwatch that can call back once at an elapsed time.</summary>
	public class FmStopwatch {
		/// <summary>The one clock of the helpers, in seconds; ConnectHelperDLLsToUnity sets it.</summary>
		public static Func<float> Clock;
		float startTime, stoppedElapsed, callbackAt;
		bool running;
		Callback callback;

		public float Elapsed {
			get { return running ? stoppedElapsed + Clock() - startTime : stoppedElapsed; }
		}

		public virtual float DisplayedSeconds {
			get { return Elapsed; }
		}

		public void Start() {
			if(running) return;
			startTime = Clock();
			running = true;
		}

		public void Stop() {
			stoppedElapsed = Elapsed;
			running = false;
		}

		public void Reset() {
			stoppedElapsed = 0;
			startTime = Clock();
		}

		public void SetCallback(float elapsedSeconds, Callback callback) {
			callbackAt = elapsedSeconds;
			this.callback = callback;
			FmGlobalStopwatchCollection.Add(this);
		}

		internal void Trigger() {
			if(callback != null && Elapsed >= callbackAt) {
				Callback due = callback;
				callback = null;
				due();
			}
		}
	}

	/// <summary>Counts down from its seconds and calls back at zero.</summary>
	public class FmCountdown : FmStopwatch {
		float seconds;

		public FmCountdown(float seconds, Callback atZero) {
			this.seconds = seconds;
			SetCallback(seconds, atZero);
		}

		public override float DisplayedSeconds {
			get { return Math.Max(0, seconds - Elapsed); }
		}
	}

	public static class FmGlobalStopwatchCollection {
		static List<FmStopwatch> stopwatches = new List<FmStopwatch>();

		internal static void Add(FmStopwatch stopwatch) {
			if(!stopwatches.Contains(stopwatch)) stopwatches.Add(stopwatch);
		}

		public static void TriggerTimerCallbacks() {
			foreach(FmStopwatch stopwatch in stopwatches.ToArray()) stopwatch.Trigger();
		}
	}
}

namespace LorroMex.Helper.Localization {
	public enum FmLanguage { German, English }

	public interface IFmLanguageChangedListener {
		void LanguageChanged(FmLanguage language);
	}

	public static class FmLocalization {
		static FmLanguage language;
		static List<IFmLanguageChangedListener> listeners = new List<IFmLanguageChangedListener>();

		/// <summary>Setting it tells every listener.</summary>
		public static FmLanguage Language {
			get { return language; }
			set {
				language = value;
				foreach(IFmLanguageChangedListener listener in listeners.ToArray()) listener.LanguageChanged(value);
			}
		}

		public static void AddListener(IFmLanguageChangedListener listener) { listeners.Add(listener); }
		public static void RemoveListener(IFmLanguageChangedListener listener) { listeners.Remove(listener); }
	}

	public class LocCommon {
		public string ButtonStart, MinutesLong, SecondsLong, Settings, Language;
		/// <summary>The first-start tour, by EFmMainMenuControls.</summary>
		public string[] Tooltips;

		static LocCommon german = new LocCommon {
			ButtonStart = "Start", MinutesLong = "Minuten", SecondsLong = "Sekunden", Settings = "Einstellungen", Language = "Sprache",
			Tooltips = new[] { "Willkommen!", "Hier gibt es Hilfe.", "Hier stehen die Bestenlisten.", "Hier geht es zu den Einstellungen.",
				"Hier wählst du die Variante.", "Hier wählst du den Spieler." }
		};
		static LocCommon english = new LocCommon {
			ButtonStart = "Start", MinutesLong = "minutes", SecondsLong = "seconds", Settings = "Settings", Language = "Language",
			Tooltips = new[] { "Welcome!", "Help is here.", "The high scores are here.", "The settings are here.",
				"Choose the variation here.", "Choose the player here." }
		};

		public static LocCommon Translated {
			get { return FmLocalization.Language == FmLanguage.German ? german : english; }
		}
	}

	public class LocCommonGame {
		public string TheTask;

		static LocCommonGame german = new LocCommonGame { TheTask = "Die Aufgabe" };
		static LocCommonGame english = new LocCommonGame { TheTask = "The task" };

		public static LocCommonGame Translated {
			get { return FmLocalization.Language == FmLanguage.German ? german : english; }
		}
	}
}
