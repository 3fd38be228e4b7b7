/// This file contains platform independent code
using System;
using System.Collections.Generic;
using System.Linq;
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;

namespace LorroMex {
	/// <summary>
	/// The rules of FastClick: the nine symbols of the variation are shown in random order and
	/// are to be clicked in the variation's order until the countdown runs out; each correct
	/// click is a point.
	/// </summary>
	public class FastClickGameController : IFmShortResultListener {
		IFastClickView view;
		GameConfig config;
		FmGameVariation variation;
		/// <summary>
		/// eBegin before the first start, eRunning while the clocks run, ePausing after an
		/// application pause, eShowResult after time is up; the start button and clicks check it.
		/// </summary>
		EsGameState state;
		/// <summary>
		/// A new countdown is made on every NewGame, so its limit follows the current config.
		/// </summary>
		FmCountdown countdown;
		/// <summary>
		/// Kept across games; it counts time since the fields were placed or since the last correct
		/// click, and calls ShowHint after NextFieldHintDelay.
		/// </summary>
		FmStopwatch hintStopwatch = new FmStopwatch();
		List<Field> fields;
		/// <summary>
		/// nextOrder is the Order the next correct click must have and restarts at 0 with each
		/// task; the three counters last one game.
		/// </summary>
		int nextOrder, correctClicks, wrongClicks, rounds;
		// Clicks count only while the fields are in place, not while they move.
		bool fieldsPlaced;
		Random random = new Random();
		//--------------------
		public FastClickGameController(IFastClickView view) {
			this.view = view;
			NewGame();
		}
		//--------------------
		void NewGame() {
			// Config and variation are read again on each new game, so changes from the settings
			// window or the menu take effect; the cast needs the app's config to be a GameConfig.
			config = (GameConfig)FmAppController.Config;
			variation = FmAppController.Variation;
			correctClicks = wrongClicks = rounds = 0;
			// TimeIsUp is called when TimeLimit seconds (300 by default) have run on this
			// countdown.
			countdown = new FmCountdown(config.TimeLimit, TimeIsUp);
			// Stopped and then reset, so each game's hint stopwatch begins at zero and not
			// running.
			hintStopwatch.Stop();
			hintStopwatch.Reset();
			view.SetCountdown(countdown);
			view.SetStopWatch(hintStopwatch);
			SetState(EsGameState.eBegin);
			view.ShowInfoMessage(LocFastClick.Translated.Task);
		}
		//--------------------
		void SetState(EsGameState state) {
			this.state = state;
			view.SetGameState(state);
		}
		//--------------------
		void ShowNewTask(bool animate) {
			fieldsPlaced = false;
			nextOrder = 0;
			// Each symbol keeps its place in the variation as Order before the list is shuffled by
			// random keys; in variation 1-9, the field showing 1 has Order 0 wherever it lands.
			fields = variation.Values.Select((value, order) => new Field(value, order)).OrderBy(field => random.Next()).ToList();
			// animate is false for the first task and true for each later round; clicks wait for
			// RequestTaskShowAnimationIsReady either way.
			view.ShowFields(fields, animate);
		}
		//--------------------
		void RestartHintStopwatch() {
			hintStopwatch.Reset();
			// Reset zeroes the elapsed time without stopping the stopwatch, so the hint comes
			// NextFieldHintDelay seconds (30 by default) after this point.
			hintStopwatch.SetCallback(config.NextFieldHintDelay, ShowHint);
		}
		//--------------------
		void ShowHint() {
			// The hint points at the field whose Order is nextOrder, and only while the fields are
			// in place.
			if(fieldsPlaced) view.ShowNextFieldToClick(fields.Find(field => field.Order == nextOrder));
		}
		//--------------------
		void StopClocks() {
			countdown.Stop();
			hintStopwatch.Stop();
		}
		//--------------------
		void TimeIsUp() {
			StopClocks();
			new FmHighscoreViewController(variation).Add(config.User, correctClicks);
			SetState(EsGameState.eShowResult);
			FmAutoMaskCollection items = new FmAutoMaskCollection();
			items.Add(new FmAutoMaskText(LocFastClick.Translated.CorrectClicks, correctClicks));
			items.Add(new FmAutoMaskText(LocFastClick.Translated.WrongClicks, wrongClicks));
			items.Add(new FmAutoMaskText(LocFastClick.Translated.Rounds, rounds));
			view.ShowResults(correctClicks, items);
		}
		//--------------------
		public void RequestStartButtonClicked() {
			// From eBegin, the first task is shown before the clocks start; from ePausing, the
			// clocks continue with the same fields; any other state ignores the button.
			if(state == EsGameState.eBegin) {
				view.HideInfoMessage();
				ShowNewTask(false);
			} else if(state != EsGameState.ePausing) {
				return;
			}
			countdown.Start();
			hintStopwatch.Start();
			SetState(EsGameState.eRunning);
		}
		//--------------------
		public void RequestTaskShowAnimationIsReady() {
			fieldsPlaced = true;
			RestartHintStopwatch();
		}
		//--------------------
		public void RequestFieldClicked(Field field) {
			// Clicks before the start, after time is up or while fields move are ignored and are
			// not counted as wrong.
			if(state != EsGameState.eRunning || !fieldsPlaced) return;
			// A wrong click is counted, but the task and nextOrder stay as they are.
			if(field.Order != nextOrder) {
				wrongClicks++;
				view.ShowWrongClick(field);
				return;
			}
			correctClicks++;
			nextOrder++;
			view.ShowCorrectClick(field);
			// With nine fields, the click on Order 8 makes nextOrder 9, which ends the round.
			if(nextOrder < fields.Count) {
				RestartHintStopwatch();
				return;
			}
			rounds++;
			view.ShowTextFeedback(EFmFeedbackType.Positive, LocFastClick.Translated.RoundDone, rounds);
			// The new task clears fieldsPlaced, so a hint that comes before its animation is ready
			// shows nothing.
			ShowNewTask(true);
		}
		//--------------------
		public void RequestApplicationPause() {
			if(state != EsGameState.eRunning) return;
			StopClocks();
			// The clocks keep their times, and the next Start press continues from here.
			state = EsGameState.ePausing;
		}
		//--------------------
		public void RequestApplicationResume() {
			if(state == EsGameState.ePausing) SetState(EsGameState.ePausing);
		}
		//--------------------
		public void RequestEndeButtonClicked() {
			// Both clocks stop, so neither the time-up call nor a hint runs after leaving the
			// game.
			StopClocks();
			view.BackToMainMenu();
		}
		//--------------------
		// Buttons of the result window
		//--------------------
		public void RequestRepeat() {
			NewGame();
			// NewGame puts the state back to eBegin, so this call shows a new task and starts the
			// clocks without a Start press.
			RequestStartButtonClicked();
		}
		//--------------------
		public void RequestHighscore() {
			view.ShowHighscore(new FmHighscoreViewController(variation), null);
		}
		//--------------------
		public void RequestSettings() {
			// The view must also implement IFmShowAutoMaskWindow or the cast throws; after the
			// window's OK, NewGame applies the new settings and returns to eBegin.
			new FastClickGameConfigController().Show((IFmShowAutoMaskWindow)view, NewGame);
		}
		//--------------------
		public void RequestMainMenu() {
			view.BackToMainMenu();
		}
	}
}
