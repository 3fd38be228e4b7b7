/// This file contains platform independent code

using System.Collections.Generic;
using LorroMex.Helper;
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.PlatformHelper;
using LorroMex.Helper.Localization;
using UnityEngine;

namespace LorroMex {
	/// <summary>
	/// Links the FastClick scene to FastClickGameController: button and field clicks go to the
	/// controller as Request calls, and the controller drives the scene back through the view
	/// methods below.
	/// </summary>
	public class LogicConnector : MonoBehaviour, IFastClickView, IFmGameView, IFmShowAutoMaskWindow, IFmLanguageChangedListener {
        //--------------------
        // Private Felder
        //--------------------
        #region private fields
        FastClickGameController gameController;
		/// <summary>
		/// Last state passed to SetGameState, kept so a language change can re-apply that state's
		/// texts.
		/// </summary>
		EsGameState currentGameState;
		UnityFastClickFieldCollection FieldCollection;
		/// <summary>
		/// Color.clear means not captured yet; SetGameState stores the hint label's own color on
		/// its first call.
		/// </summary>
		Color HintLabelDefaultColor = Color.clear;
        public float soundVolume = 1.0f;
		#endregion
		//---------------------------
		// UnityEditor Felder
		//---------------------------
		#region  UnityEditor Felder
		public GameObject clickLabelParent;
		public MainGuiElements MainGui;
		public FmNguiCountdown countdownViewer;
		public FmNguiStopwatch stopwatchViewer;
		#endregion

		//---------------------------
		// Initialisationsbereich
		//---------------------------
		#region Initialisationsbereich

		//---------------------------
		// Start
		//---------------------------
		void Start() {
			// The field collection lives on clickLabelParent and hands its clicks on to the
			// controller.
			FieldCollection = clickLabelParent.AddComponent<UnityFastClickFieldCollection>();
			FieldCollection.Initialize(clickLabelParent);
			FieldCollection.Clicked = FieldCollection_Clicked;
			FmLocalization.AddListener(this);
			// Created after FieldCollection is wired and the language listener is added, so a view
			// call the controller makes, such as ShowFields, already has fields to work on.
			gameController = new FastClickGameController(this);
		}

		//---------------------------
		// Entzug der Eigentümerschaft
		//---------------------------
		void OnDestroy() {
			// Pairs with AddListener in Start, so localization no longer calls LanguageChanged on
			// a destroyed object.
			FmLocalization.RemoveListener(this);
		}

		//--------------------
		void OnApplicationPause(bool paused) {
			// Pause events that arrive before Start has created the controller are ignored.
			if(gameController == null) return;
			if(paused)
				gameController.RequestApplicationPause();
			else
				gameController.RequestApplicationResume();
		}

		//---------------------------
		// Update
		//---------------------------
		void FixedUpdate() {
			// Global stopwatch callbacks are triggered on each fixed step rather than each frame.
			FmGlobalStopwatchCollection.TriggerTimerCallbacks();
		}
		#endregion
		//===========================
		// public Methoden
		//===========================

		#region GameEventHandler
		public void StartButtonClicked() {
			gameController.RequestStartButtonClicked();
		}

		public void CancelButtonClicked() {
            gameController.RequestEndeButtonClicked();
		}
		#endregion
		//---------------------------
		// reaction auf Clickevents
		//---------------------------
		void FieldCollection_Clicked(Field field) {
			// Every click the field collection detects ends here and goes to the controller
			// unchanged.
			gameController.RequestFieldClicked(field);
		}

		//---------------------------
		// ändern des aktuellen Spielszustandes
		//---------------------------
		   public void SetGameState(EsGameState state) {
            // Captured once, before any case recolors the label, so later states can restore the
            // color after eBegin paints the hint red.
            if (HintLabelDefaultColor == Color.clear) {
                HintLabelDefaultColor = MainGui.LabelHintWhatToTo.color;
            }
            switch (state) {
                case EsGameState.eBegin:
                    MainGui.HintWhatToDo = LocFastClick.Translated.HintClickStart;
                    MainGui.TextOnStartButton = LocCommon.Translated.ButtonStart;
                    MainGui.StartButtonEnabled = true;
                    // Only eBegin turns the time labels on; no state here turns them off.
                    MainGui.LabelTimeValue.gameObject.SetActive(true);
                    MainGui.LabelTimeTitle.gameObject.SetActive(true);
                    MainGui.LabelHintWhatToTo.color = Color.red;
                    break;

                case EsGameState.eRunning:
                    MainGui.StartButtonEnabled = false;
                    MainGui.LabelHintWhatToTo.color = HintLabelDefaultColor;
                    FmNguiShortResult.Close();
                    break;

                // eShowResult only closes the short result window; a state not listed changes
                // nothing on screen but is still recorded below.
                case EsGameState.eShowResult:
                    FmNguiShortResult.Close();
                    break;

                // Pausing resets the start prompt like eBegin but keeps the default hint color and
                // leaves the time labels alone.
                case EsGameState.ePausing:
                    MainGui.HintWhatToDo = LocFastClick.Translated.HintClickStart;
                    MainGui.TextOnStartButton = LocCommon.Translated.ButtonStart;
                    MainGui.StartButtonEnabled = true;
                    MainGui.LabelHintWhatToTo.color = HintLabelDefaultColor;
                    break;
            }
            currentGameState = state;
		}
		//---------------------------
		public void SetCountdown(FmCountdown countdown) {
			countdownViewer.Countdown = countdown;
		}
		//--------------------
		public void SetStopWatch(FmStopwatch stopwatch) {
			stopwatchViewer.Stopwatch = stopwatch;
		}

		//---------------------------
		// Anzeige des Hilfetexts
		//---------------------------

		public void SetInfoText(string text) {
			// Null or empty text keeps the current hint instead of blanking it.
			if(!string.IsNullOrEmpty(text)) {
				MainGui.LabelHintWhatToTo.text = text;
			}
		}

		//---------------------------
		// Anzeigen der Felder
		//---------------------------
		   public void ShowFields(List<Field> fields, bool animate) {
            // The controller learns through RequestTaskShowAnimationIsReady when the fields hold
            // their new values and, if animated, are back in place.
            FieldCollection.SetFields(fields, animate,
                                      () => gameController.RequestTaskShowAnimationIsReady());
		}

		//---------------------------
		// Anzeigen, dass Feld geklickt wurde
		//---------------------------
		public void ShowCorrectClick(Field field) {
			FieldCollection.AnimateSuccessfulClick(field);
		}

		//---------------------------
		public void ShowWrongClick(Field field) {
			FieldCollection.AnimateWrongClick(field);
		}

		//---------------------------
		public void ShowNextFieldToClick(Field field) {
			FieldCollection.ShowNextFieldToClick(field);
		}

		//---------------------------
		// zum Hauptmenü zurückkehren
		//---------------------------
		public void BackToMainMenu() {
			Application.LoadLevel("Main");
		}

		// Auto-Leveländerung zulassen
		public void SetAutoLevelChange(bool isAutoAdjustable) {
		}
		//----------------------------
		// Konfigurationsfenster anzeigen
		//----------------------------
		public void ShowAutoMaskWindow(bool fullscreen, string title, FmAutoMaskCollection itemCollection, Callback callback) {
			FmNguiAutoMaskWindow.Create(fullscreen, title, itemCollection, callback);
		}
		//----------------------------
		// Levelinformationen anzeigen
		//----------------------------
		public void SetGameLevels(FmGameLevel gameLevels) {}
		//--------------------
		public void LevelChanged(FmLevelParameter level) {}
		//--------------------
		public void SetLevelChangeVisualisationFlag(bool visualizeLevelChanges) {}
		//-----------------------
		public void ShowHighscore(FmHighscoreViewController controller, Callback callback) {
			FmNguiHighscore.ShowHighscore(controller, callback);
		}
		//-----------------------------
		// Result anzeigen
		//-----------------------------
		public void ShowResults(int points, FmAutoMaskCollection itemCollection) {
			FmNguiShortResult.Show(points, itemCollection, gameController);
		}
		//-----------------------------
		// Texteinblendungseffekt
		//-----------------------------
		public void ShowTextFeedback(EFmFeedbackType feedbackType, string format, params object[] msgParams) {
			// The format and arguments are merged here with string.Format, so a format with more
			// placeholders than arguments throws a FormatException before anything is shown.
			FmNguiFeedbackMessage.Show(feedbackType, string.Format(format, msgParams));
		}
		//---------------------------
		public void HideTextFeedback() {
			FmNguiFeedbackMessage.Close();
		}
		//-----------------------
		public void ShowInfoMessage(string text) 	{
			// The box title is always the translated TheTask text; only the body varies.
			FmNguiInfoBox.ShowInfoBox(LocCommonGame.Translated.TheTask, text);
		}
		//---------------------------
		public void HideInfoMessage() {
			FmNguiInfoBox.CloseAll();
		}
		//---------------------------
		public void LanguageChanged(FmLanguage language) {
			// Re-running SetGameState with the stored state rewrites that state's translated texts
			// in the new language; a state that sets no text changes nothing.
			this.SetGameState(currentGameState);
		}
	}
}
