// Small working replacement of the maker's LorroMex.GameHelper library (not the original), with the
// members FastClick calls: app start, config, main menu, settings window and high scores.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;
using LorroMex.Helper.Localization;
using UnityEngine;

namespace LorroMex.GameHelper {
	public interface IFmAppDef {
		string AppNameWithoutSpaces { get; }
		string ConfigFileName { get; }
		bool HasFileAccess { get; }
	}

	public interface IFmGetAppDef {
		IFmAppDef GetAppDef();
	}

	public interface IFmGetGameDef {
		CsGameDefinition GetGameDef();
	}

	public interface IFmPlatformInitializer {
		void ConnectHelperDLLs(IFmAppDef appDefs);
	}

	public class CsGameDefinition {
		public List<FmGameVariation> Variations = new List<FmGameVariation>();
		/// <summary>The game's config, as a new one.</summary>
		public FmGameConfig Config;
	}

	public class FmGameVariation {
		public string Name;
		public string[] Values;

		public FmGameVariation(string name, params string[] values) {
			Name = name;
			Values = values;
		}
	}

	public static class FmAppController {
		public static IFmAppDef AppDef;
		public static CsGameDefinition GameDef;
		public static FmGameConfig Config;
		/// <summary>True when there was no config file to load.</summary>
		public static bool FirstStart;

		public static bool InitializeApp(IFmGetAppDef appDefProvider, IFmGetGameDef gameDefProvider, IFmPlatformInitializer platform) {
			AppDef = appDefProvider.GetAppDef();
			GameDef = gameDefProvider.GetGameDef();
			platform.ConnectHelperDLLs(AppDef);
			Config = GameDef.Config;
			FirstStart = !(AppDef.HasFileAccess && File.Exists(ConfigPath));
			if(!FirstStart) {
				using(Stream stream = File.OpenRead(ConfigPath)) {
					Config = (FmGameConfig)new XmlSerializer(Config.GetType()).Deserialize(stream);
				}
			}
			FmLocalization.Language = Config.Language;
			SaveConfig();
			return true;
		}

		static string ConfigPath {
			get { return Path.Combine(Application.persistentDataPath, AppDef.ConfigFileName + ".xml"); }
		}

		public static void SaveConfig() {
			if(!AppDef.HasFileAccess) return;
			using(Stream stream = File.Create(ConfigPath)) {
				new XmlSerializer(Config.GetType()).Serialize(stream, Config);
			}
		}

		public static FmGameVariation Variation {
			get { return GameDef.Variations[Config.Variation]; }
		}
	}

	public enum EFmMainMenuControls { PointerOnly, HelpButton, HighScoreButton, SetingsButton, VariantSelection, UserSelection }

	public interface IFmShowAutoMaskWindow {
		void ShowAutoMaskWindow(bool fullscreen, string title, FmAutoMaskCollection itemCollection, Callback callback);
	}

	public interface IFmMainMenuView {
		void CloseMainMenuView();
		void StartGame();
		void ShowHighscore(FmHighscoreViewController highscoreController);
		void ShowTooltip(EFmMainMenuControls control, string msg, Callback destroyCallback, int timeLimit);
		bool ControlExists(EFmMainMenuControls control);
		void CloseTooltip();
	}

	public abstract class FmMainMenuController {
		IFmMainMenuView view;

		public FmMainMenuController(IFmMainMenuView view) {
			this.view = view;
			InitializeApp();
			if(FmAppController.FirstStart) ShowTooltip(EFmMainMenuControls.PointerOnly);
		}

		public abstract void InitializeApp();
		public abstract FmGameConfigWindowController GetGameConfigWindowController();

		/// <summary>The first-start tour: the first control from this one that exists, then the next.</summary>
		void ShowTooltip(EFmMainMenuControls control) {
			for(; control <= EFmMainMenuControls.UserSelection; control++) {
				if(control == EFmMainMenuControls.PointerOnly || view.ControlExists(control)) {
					EFmMainMenuControls next = control + 1;
					view.ShowTooltip(control, LocCommon.Translated.Tooltips[(int)control], () => ShowTooltip(next), 5);
					return;
				}
			}
		}

		public void RequestStartGame() {
			view.CloseTooltip();
			view.StartGame();
		}

		public void RequestConfigView() {
			view.CloseTooltip();
			GetGameConfigWindowController().Show((IFmShowAutoMaskWindow)view, null);
		}

		public void RequestHighScoreView() {
			view.CloseTooltip();
			view.ShowHighscore(new FmHighscoreViewController(FmAppController.Variation));
		}

		public void RequestVariationChanged(FmGameVariation variation) {
			view.CloseTooltip();
			FmAppController.Config.Variation = FmAppController.GameDef.Variations.IndexOf(variation);
			FmAppController.SaveConfig();
		}

		public void RequestCanceling() {
			view.CloseTooltip();
			view.CloseMainMenuView();
		}
	}

	public abstract class FmGameConfigWindowController {
		protected abstract FmAutoMaskCollection CreateConfigAutoMask(FmGameConfig config);

		/// <summary>The window's OK saves the config, then calls back ready.</summary>
		public void Show(IFmShowAutoMaskWindow view, Callback ready) {
			view.ShowAutoMaskWindow(false, LocCommon.Translated.Settings, CreateConfigAutoMask(FmAppController.Config), () => {
				FmAppController.SaveConfig();
				if(ready != null) ready();
			});
		}
	}

	/// <summary>One variation's high score table, kept in a file in the data folder.</summary>
	public class FmHighscoreViewController {
		string file;
		public string Title;

		public FmHighscoreViewController(FmGameVariation variation) {
			Title = variation.Name;
			file = Path.Combine(Application.persistentDataPath, "Highscore " + variation.Name + ".txt");
		}

		/// <summary>Points and user, best first.</summary>
		public IEnumerable<string[]> Entries {
			get {
				string[] lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
				return lines.Select(line => line.Split('\t')).OrderByDescending(entry => int.Parse(entry[0]));
			}
		}

		public void Add(string user, int points) {
			File.AppendAllText(file, points + "\t" + user + Environment.NewLine);
		}
	}

	public enum EFmFeedbackType { Positive, Negative }

	public interface IFmGameView {
		void SetCountdown(FmCountdown countdown);
		void SetStopWatch(FmStopwatch stopwatch);
		void ShowInfoMessage(string text);
		void HideInfoMessage();
		void ShowTextFeedback(EFmFeedbackType feedbackType, string format, params object[] msgParams);
		void ShowResults(int points, FmAutoMaskCollection itemCollection);
		void ShowHighscore(FmHighscoreViewController controller, Callback callback);
		void BackToMainMenu();
	}

	/// <summary>What the result window's buttons call.</summary>
	public interface IFmShortResultListener {
		void RequestRepeat();
		void RequestHighscore();
		void RequestSettings();
		void RequestMainMenu();
	}

	public class FmGameLevel {}

	public class FmLevelParameter {}
}

namespace LorroMex.GameHelper.Config {
	public class FmGameConfig {
		public string User = Environment.UserName;
		public int Variation;
		public FmLanguage Language;
	}

	/// <summary>A row of a window; this base is the separator.</summary>
	public class FmAutoMaskItem {
		internal virtual void Set(float value) {}
		public override string ToString() { return "----------"; }
	}

	public class FmAutoMaskCollection : List<FmAutoMaskItem> {
		public void AddSeparator() { Add(new FmAutoMaskItem()); }
	}

	public class FmAutoMaskSliderData : FmAutoMaskItem {
		string title;
		float min, max;
		int decimals;
		bool readOnly;
		Func<float> getter;
		Action<float> setter;
		Func<float, string> formatter;

		public FmAutoMaskSliderData(string title, string description, float min, float max, int decimals, bool readOnly,
				Func<float> getter, Action<float> setter, Func<float, string> formatter) {
			this.title = title;
			this.min = min;
			this.max = max;
			this.decimals = decimals;
			this.readOnly = readOnly;
			this.getter = getter;
			this.setter = setter;
			this.formatter = formatter;
		}

		internal override void Set(float value) {
			if(!readOnly) setter(Math.Clamp((float)Math.Round(value, decimals), min, max));
		}

		public override string ToString() { return title + ": " + formatter(getter()); }
	}

	public class FmAutoMaskText : FmAutoMaskItem {
		string title, text;

		public FmAutoMaskText(string title, object text) {
			this.title = title;
			this.text = text.ToString();
		}

		public override string ToString() { return title + ": " + text; }
	}

	public static class FmAutoMaskGameConfigStandardControls {
		/// <summary>Adds the language as a slider of two steps; a null config is the app's.</summary>
		public static void Create(FmAutoMaskCollection items, FmGameConfig config) {
			if(config == null) config = FmAppController.Config;
			items.Add(new FmAutoMaskSliderData(LocCommon.Translated.Language, "", 0, 1, 0, false,
				() => (float)config.Language,
				value => FmLocalization.Language = config.Language = (FmLanguage)(int)value,
				value => ((FmLanguage)(int)value).ToString()));
		}
	}
}
