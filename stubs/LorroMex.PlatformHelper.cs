// Small working replacement of the maker's LorroMex.PlatformHelper library (not the original), with
// the members FastClick calls. Its NGUI windows print what they show to the console.
using System;
using System.Collections.Generic;
using System.IO;
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;
using UnityEngine;

namespace LorroMex.PlatformHelper {
	public static class ConnectHelperDLLsToUnity {
		public static void Connect(IFmAppDef appDef) {
			FmStopwatch.Clock = () => Time.time;
			FmDebug.LogFile = Path.Combine(Application.persistentDataPath, appDef.AppNameWithoutSpaces + ".log");
		}
	}

	public static class FmGameObject {
		public static GameObject FindGameObjectInScene(string name) {
			return GameObject.Find(name);
		}

		public static GameObject FindInChildren(GameObject parent, string name) {
			foreach(Transform child in parent.transform.children) {
				GameObject found = child.gameObject.name == name ? child.gameObject : FindInChildren(child.gameObject, name);
				if(found != null) return found;
			}
			return null;
		}
	}

	public static class FmMouse {
		public static GameObject GetClickedGameObject(Camera camera) {
			return Input.GetMouseButtonDown(0) ? Input.objectUnderMouse : null;
		}
	}

	public static class HelpFilePath {
		/// <summary>The help page shipped beside the program.</summary>
		public static string Get() {
			return Path.Combine(AppContext.BaseDirectory, "Help", FmAppController.AppDef.AppNameWithoutSpaces + ".html");
		}
	}

	public static class FmErrorMessage {
		public static void Show(string title, string format, params object[] args) {
			Console.WriteLine(title + ": " + string.Format(format, args));
		}
	}

	public class FmNguiAnwenderauswahl : MonoBehaviour {
		public UILabel label;

		public void UpdateCurrentUser() {
			label.text = FmAppController.Config.User;
		}
	}

	public class FmNguiVariationSelection : MonoBehaviour {
		public Action<FmGameVariation> VariationChanged;

		internal void Select(int index) {
			VariationChanged(FmAppController.GameDef.Variations[index]);
		}
	}

	public static class FmNguiLogfileView {
		public static void ShowLogfile() {
			Console.WriteLine("Log file " + FmDebug.LogFile + ":");
			if(File.Exists(FmDebug.LogFile)) Console.Write(File.ReadAllText(FmDebug.LogFile));
		}
	}

	/// <summary>Calls back at the Escape key.</summary>
	public class FmNguiEscHandler : MonoBehaviour {
		Callback callback;

		public static void Register(GameObject go, Callback callback) {
			go.AddComponent<FmNguiEscHandler>().callback = callback;
		}

		void Update() {
			if(Input.GetKeyDown(KeyCode.Escape)) callback();
		}
	}

	public static class FmNguiHighscore {
		static Callback closed;

		public static void ShowHighscore(FmHighscoreViewController controller, Callback callback) {
			closed = callback;
			Console.WriteLine("Highscore " + controller.Title + ":");
			int place = 1;
			foreach(string[] entry in controller.Entries) Console.WriteLine("{0}. {1} {2}", place++, entry[0], entry[1]);
		}

		internal static void Close() {
			if(closed != null) closed();
			closed = null;
		}
	}

	public static class FmNguiAutoMaskWindow {
		static FmAutoMaskCollection items;
		static Callback ok;

		public static void Create(bool fullscreen, string title, FmAutoMaskCollection itemCollection, Callback callback) {
			items = itemCollection;
			ok = callback;
			Console.WriteLine(title + ":");
			for(int i = 0; i < items.Count; i++) Console.WriteLine("{0} {1}", i, items[i]);
		}

		internal static void Set(int index, float value) {
			if(items == null) return;
			items[index].Set(value);
			Console.WriteLine("{0} {1}", index, items[index]);
		}

		internal static void Ok() {
			Callback callback = ok;
			items = null;
			ok = null;
			if(callback != null) callback();
		}
	}

	/// <summary>Closes itself after timeLimit seconds and then calls destroyCallback.</summary>
	public class FmNguiSpeechBubble : MonoBehaviour {
		static List<FmNguiSpeechBubble> open = new List<FmNguiSpeechBubble>();
		float closeAt;
		Callback destroyCallback;

		public static void Show(Transform target, string msg, Callback destroyCallback, int timeLimit, bool pointerOnly = false) {
			FmNguiSpeechBubble bubble = new GameObject("SpeechBubble").AddComponent<FmNguiSpeechBubble>();
			bubble.closeAt = Time.time + timeLimit;
			bubble.destroyCallback = destroyCallback;
			open.Add(bubble);
			Console.WriteLine("Tooltip" + (target == null ? "" : " at " + target.gameObject.name) + ": " + msg);
		}

		public static void CloseAllSpeechBubbles() {
			open.Clear();
		}

		void Update() {
			if(!open.Contains(this) || Time.time < closeAt) return;
			open.Remove(this);
			if(destroyCallback != null) destroyCallback();
		}
	}

	/// <summary>Writes its stopwatch's time as m:ss into its label.</summary>
	public class FmNguiStopwatch : MonoBehaviour {
		public UILabel label;
		public FmStopwatch Stopwatch;

		void Update() {
			if(Stopwatch == null) return;
			int seconds = (int)Math.Round(Stopwatch.DisplayedSeconds);
			label.text = string.Format("{0}:{1:00}", seconds / 60, seconds % 60);
		}
	}

	public class FmNguiCountdown : FmNguiStopwatch {
		public FmCountdown Countdown {
			set { Stopwatch = value; }
		}
	}

	public static class FmNguiShortResult {
		static IFmShortResultListener listener;

		public static void Show(int points, FmAutoMaskCollection items, IFmShortResultListener resultListener) {
			listener = resultListener;
			Console.WriteLine("Result: " + points);
			foreach(FmAutoMaskItem item in items) Console.WriteLine(item);
		}

		public static void Close() {
			listener = null;
		}

		/// <summary>The window's buttons: repeat, highscore, settings, menu.</summary>
		internal static void Press(string button) {
			if(listener == null) return;
			switch(button) {
				case "repeat": listener.RequestRepeat(); break;
				case "highscore": listener.RequestHighscore(); break;
				case "settings": listener.RequestSettings(); break;
				case "menu": listener.RequestMainMenu(); break;
			}
		}
	}

	public static class FmNguiFeedbackMessage {
		public static void Show(EFmFeedbackType feedbackType, string text) {
			Console.WriteLine(feedbackType + ": " + text);
		}

		public static void Close() {}
	}

	public static class FmNguiInfoBox {
		public static void ShowInfoBox(string title, string text) {
			Console.WriteLine(title + ": " + text);
		}

		public static void CloseAll() {
			Console.WriteLine("Info box closed");
		}
	}
}

namespace LorroMex.PlatformHelper.Tweening {
	/// <summary>Moves the object to the target; the console has nothing to show in between.</summary>
	public class TweenMoveAnimation {
		public Vector3 targetPosition;
		public LeanTweenType TweenType;
		public Transform objectToAnimate;
		public float Duration;

		public void Run() {
			objectToAnimate.localPosition = targetPosition;
		}
	}

	/// <summary>Shakes the object about its place, where it ends.</summary>
	public class TweenShakeAnimation {
		public float MoveOffset;
		public float Duration;

		public void Run(Transform target) {}
	}
}
