// The start: does the Unity player's part. It builds the scenes "Main" and "Uebung" as the editor
// would, reads one command a line, runs one frame after each and prints one screen line.
using System;
using System.Linq;
using LorroMex.GameHelper;
using LorroMex.PlatformHelper;
using UnityEngine;

namespace LorroMex {
	/// <summary>
	/// Keeps the current scene's main components in static fields, and every command and the screen
	/// line branch on whether a game scene exists.
	/// </summary>
	static class Player {
		// For tests of other scenes: an object that "Main" leaves out, and the field count of "Uebung".
		static string Omit = Environment.GetEnvironmentVariable("FASTCLICK_OMIT");
		/// <summary>
		/// Unset, it gives nine fields; a value that is not an integer makes int.Parse throw while
		/// the class is initialized, before Main runs.
		/// </summary>
		static int FieldCount = int.Parse(Environment.GetEnvironmentVariable("FASTCLICK_FIELDS") ?? "9");
		static AppMainMenu menu;
		/// <summary>
		/// BuildGame sets game, and BuildMain sets it back to null while keeping menu, so a null
		/// game means the main menu is showing.
		/// </summary>
		static LogicConnector game;

		static void Main() {
			// Any level name other than "Main" builds the game scene.
			Application.buildScene = level => { if(level == "Main") BuildMain(); else BuildGame(); };
			Application.LoadLevel("Main");
			// The first screen line comes after one frame, the same rhythm the loop keeps: each
			// command is followed by its frames and then exactly one screen line.
			Application.Frame();
			Console.WriteLine(Screen());
			string line;
			// Ends at end of input or once a frame sets Application.quit; a blank line gives
			// words[0] == "", which falls to the default and matches no result button.
			while(!Application.quit && (line = Console.ReadLine()) != null) {
				string[] words = line.Split(' ');
				// Every command advances one frame unless wait sets another count.
				int frames = 1;
				switch(words[0]) {
					case "run": menu.RunGameButtonPressed(); break;
					// settings and highscore mean the main menu's buttons while no game scene
					// exists, and the result window's buttons of the same names once it does.
					case "settings": if(game == null) menu.SettingsButtonPressed(); else FmNguiShortResult.Press(words[0]); break;
					case "highscore": if(game == null) menu.HighscoreViewSelected(); else FmNguiShortResult.Press(words[0]); break;
					case "help": menu.HelpButtonPressed(); break;
					case "logo": menu.LogoPressed(); break;
					case "header": menu.HeaderClicked(); break;
					// words[1] is an index into the variation list; a missing word or a non-number
					// throws and ends the program.
					case "variation": menu.variationSelection.Select(int.Parse(words[1])); break;
					case "esc": Input.keyDown = KeyCode.Escape; break;
					case "start": game.StartButtonClicked(); break;
					case "cancel": game.CancelButtonClicked(); break;
					// Puts the first field whose label shows words[1] under the mouse (for example
					// "click 3" in variation 1-9); First throws when no label matches. The click
					// is acted on only during the frame that follows.
					case "click": Input.objectUnderMouse = game.clickLabelParent.GetComponentsInChildren<UnityFastClickField>().First(f => f.Label.text == words[1]).gameObject; break;
					// words[1] divided by 0.02 and rounded gives the frame count: "wait 1.5" gives
					// 75 frames, while "wait 0.01" gives 0.5, which Math.Round rounds to even, so
					// 0 and no frame.
					case "wait": frames = (int)Math.Round(float.Parse(words[1]) / 0.02f); break;
					case "pause": Application.SendToAll("OnApplicationPause", true); break;
					case "resume": Application.SendToAll("OnApplicationPause", false); break;
					// Sets row words[1] of the open settings window to words[2]; the window
					// ignores this when none is open.
					case "set": FmNguiAutoMaskWindow.Set(int.Parse(words[1]), float.Parse(words[2])); break;
					case "ok": FmNguiAutoMaskWindow.Ok(); break;
					case "close": FmNguiHighscore.Close(); break;
					// Other words, such as repeat or menu, go to the result window, which ignores
					// them when it is not open or the word is not one of its buttons.
					default: FmNguiShortResult.Press(words[0]); break;
				}
				// Stops early once a frame sets Application.quit, so no frame runs after quitting.
				for(int i = 0; i < frames && !Application.quit; i++) Application.Frame();
				Console.WriteLine(Screen());
			}
		}

		/// <summary>
		/// Menu line: user label and variation name. Game line: hint, start button text and on/off,
		/// time value, stopwatch label, then one token per field.
		/// </summary>
		static string Screen() {
			if(game == null) {
				return "User: " + menu.anwenderauswahl.label.text + " | Variation: " + FmAppController.Variation.Name;
			}
			MainGuiElements gui = game.MainGui;
			string line = string.Format("{0} | {1} {2} | {3} | {4} |", gui.HintWhatToDo, gui.TextOnStartButton,
				gui.StartButtonEnabled ? "on" : "off", gui.TimeValue, game.stopwatchViewer.label.text);
			foreach(UnityFastClickField field in game.clickLabelParent.GetComponentsInChildren<UnityFastClickField>()) {
				// FindInChildren gives null for a missing child, so each field needs both emitter
				// children; BuildGame creates them.
				ParticleSystem click = FmGameObject.FindInChildren(field.gameObject, "ClickEmitter").particleSystem;
				bool wrong = FmGameObject.FindInChildren(field.gameObject, "ErrorEmitter").particleSystem.isPlaying;
				// Marker after each label: "!" while the error emitter plays, which wins over the
				// others; "~" for a playing looping click emitter; "*" for a playing non-looping
				// one; nothing when idle. A field showing 3 with a looping click effect prints
				// "3~".
				line += " " + field.Label.text + (wrong ? "!" : !click.isPlaying ? "" : click.loop ? "~" : "*");
			}
			return line;
		}

		/// <summary>
		/// Parenting under parent puts the new object where FindInChildren and
		/// GetComponentsInChildren search.
		/// </summary>
		static GameObject Child(GameObject parent, string name) {
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			return child;
		}

		/// <summary>
		/// The label sits on its own unparented object; the caller hands it to the component that
		/// writes it.
		/// </summary>
		static UILabel Label(string name) {
			return new GameObject(name).AddComponent<UILabel>();
		}

		static void BuildMain() {
			// Cleared first, so Screen and the settings and highscore commands treat the state as
			// the menu.
			game = null;
			GameObject root = new GameObject("MainMenu");
			menu = root.AddComponent<AppMainMenu>();
			menu.anwenderauswahl = root.AddComponent<FmNguiAnwenderauswahl>();
			menu.anwenderauswahl.label = Label("User");
			menu.variationSelection = root.AddComponent<FmNguiVariationSelection>();
			// Empty objects named like the menu's controls; FASTCLICK_OMIT=ButtonHelp, for
			// example, leaves that one out, so a lookup by that name finds nothing.
			foreach(string name in new[] { "ButtonHelp", "ButtonHighscore", "ButtonSettings", "VariationSelection", "UserSelection" }) {
				if(name != Omit) new GameObject(name);
			}
		}

		static void BuildGame() {
			game = new GameObject("Uebung").AddComponent<LogicConnector>();
			game.MainGui = new MainGuiElements {
				LabelHintWhatToTo = Label("Hint"), LabelTimeTitle = Label("TimeTitle"), LabelTimeValue = Label("TimeValue"),
				LabelStartButtonText = Label("StartText"), StartButton = new GameObject("Start").AddComponent<UIButton>()
			};
			game.countdownViewer = new GameObject("Countdown").AddComponent<FmNguiCountdown>();
			// The countdown viewer writes into the same label the main GUI keeps as its time
			// value.
			game.countdownViewer.label = game.MainGui.LabelTimeValue;
			game.stopwatchViewer = new GameObject("Stopwatch").AddComponent<FmNguiStopwatch>();
			game.stopwatchViewer.label = Label("StopwatchValue");
			game.clickLabelParent = new GameObject("Fields");
			// Each field is a child of "Fields" with a UIWidget, a "Label" child holding its
			// UILabel, and the two emitters Screen reads.
			for(int i = 0; i < FieldCount; i++) {
				GameObject field = Child(game.clickLabelParent, "Field" + i);
				field.AddComponent<UIWidget>().width = 120;
				field.AddComponent<UnityFastClickField>().Label = Child(field, "Label").AddComponent<UILabel>();
				Child(field, "ErrorEmitter").AddComponent<ParticleSystem>();
				Child(field, "ClickEmitter").AddComponent<ParticleSystem>();
			}
		}
	}
}
