/*
 * Unity behaviour behind the main menu scene. Button and header handlers forward to a controller
 * that a subclass supplies, and the controller calls back through the view methods to quit, load
 * the exercise scene, or show highscores, settings windows and tooltips. Awake creates the
 * controller and wires the variation selector, so it runs before Start, which fills the user
 * selection and registers the escape key with the controller's cancel request. Tooltips are
 * anchored on scene objects found by a fixed name for each menu control.
 */
using System;
using UnityEngine;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;
using LorroMex.PlatformHelper;

namespace LorroMex {
	namespace GameHelper {
		public abstract class FmUnityMainMenu : MonoBehaviour, IFmMainMenuView, IFmShowAutoMaskWindow {
			/// <summary>
			/// Static, so it is shared by all instances and replaced each time one wakes up.
			/// </summary>
			static FmMainMenuController controller;
			FmDelegateCaller logfileViewHandler;
			public FmNguiAnwenderauswahl anwenderauswahl;
			public FmNguiVariationSelection variationSelection;
			protected abstract FmMainMenuController GetMainMenuController(IFmMainMenuView view);

			void OnVariationChanged(FmGameVariation variation) {
				controller.RequestVariationChanged(variation);
			}

			//--------------------
			void Awake() {
				controller = GetMainMenuController(this);
				if(variationSelection != null) {
					variationSelection.VariationChanged = (FmGameVariation variation) => controller.RequestVariationChanged(variation);
				}
				// Header clicks go through this caller to open the log file view; how the 1500 ms
				// span and the count of 4 are applied is up to FmDelegateCaller.
				logfileViewHandler = new FmDelegateCaller(new TimeSpan(0, 0, 0, 0, 1500), 4,
				                                          () => FmNguiLogfileView.ShowLogfile());
			}

			public void Start() {
				DataToControls();
				FmNguiEscHandler.Register(gameObject, controller.RequestCanceling);
			}

			public void RunGameButtonPressed() {
				controller.RequestStartGame();
			}

			public void SettingsButtonPressed() {
				controller.RequestConfigView();
			}

			public void HighscoreViewSelected () {
				controller.RequestHighScoreView();
			}

			public void HelpButtonPressed() {
				Application.OpenURL(HelpFilePath.Get());
			}

			public void HeaderClicked() {
				logfileViewHandler.Signal();
			}

			public void LogoPressed() {
				Application.OpenURL("http://lorromex.example");
			}

			void DataToControls() {
				anwenderauswahl.UpdateCurrentUser();
			}

			public void CloseMainMenuView() {
				Application.Quit();
			}

			public void StartGame() {
				Application.LoadLevel("Uebung");
			}

			public void ShowHighscore(FmHighscoreViewController highscoreController) {
				FmNguiHighscore.ShowHighscore(highscoreController, null);
			}

			public void ShowAutoMaskWindow(bool fullscreen, string title, FmAutoMaskCollection itemCollection, Callback callback) {
				FmNguiAutoMaskWindow.Create(fullscreen, title, itemCollection, callback);
			}
			public void ShowTooltip(EFmMainMenuControls control, string msg, Callback destroyCallback, int timeLimit) {
				// PointerOnly has no scene object, so its bubble is shown without an anchor; other
				// controls need a known name and an existing object, otherwise no tooltip appears
				// and a missing object is logged.
				if(control != EFmMainMenuControls.PointerOnly) {
					string ctrlName = GetControlName(control);
					if(ctrlName == null) return;

					var cObj = FmGameObject.FindGameObjectInScene(ctrlName);
					if(cObj == null) {
						FmDebug.LogMethod(true, "Die Szene enthält kein GameObject mit dem Namen '{0}'", ctrlName);
						return;
					}
					FmNguiSpeechBubble.Show(cObj.transform, msg, destroyCallback, timeLimit);
				} else {
					FmNguiSpeechBubble.Show(null, msg, destroyCallback, timeLimit, true);
				}
			}
			public bool ControlExists(EFmMainMenuControls control) {
				string ctrlName = GetControlName(control);
				if(ctrlName == null) return false;

				return FmGameObject.FindGameObjectInScene(ctrlName) != null;
			}

			string GetControlName(EFmMainMenuControls control) {
				switch(control) {
					case EFmMainMenuControls.HelpButton: return "ButtonHelp";
					case EFmMainMenuControls.HighScoreButton: return "ButtonHighscore";
					case EFmMainMenuControls.SetingsButton: return "ButtonSettings";
					case EFmMainMenuControls.VariantSelection: return "VariationSelection";
					case EFmMainMenuControls.UserSelection: return "UserSelection";
					// Controls without a scene name, PointerOnly among them, are logged and yield
					// null, which makes ShowTooltip and ControlExists give up.
					default:
						FmDebug.LogMethod(true, "Zu '{0}' gibt es kein passendes Control", control);
						return null;
				}
			}
			public void CloseTooltip() {
				FmNguiSpeechBubble.CloseAllSpeechBubbles();
			}
		}
	}
}
