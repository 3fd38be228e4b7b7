/// This file contains platform independent code
using LorroMex.Helper.Localization;

namespace LorroMex {
	/// <summary>
	/// FastClick's texts in the current language.
	/// </summary>
	public class LocFastClick {
		/// <summary>
		/// Titles and descriptions of FastClick's two rows in the settings window.
		/// </summary>
		public string OptTimeLimitTitle, OptTimeLimitDescription, OptDelayUntilFieldTipTitle, OptDelayUntilFieldTipDescription;
		/// <summary>
		/// RoundDone holds a {0} for the round number, which the view fills from ShowTextFeedback's
		/// parameters; the other texts are used as they are.
		/// </summary>
		public string HintClickStart, Task, RoundDone, CorrectClicks, WrongClicks, Rounds;
		//--------------------
		static LocFastClick german = new LocFastClick {
			OptTimeLimitTitle = "Spielzeit",
			OptTimeLimitDescription = "Die Zeit für ein Spiel",
			OptDelayUntilFieldTipTitle = "Hinweis nach",
			OptDelayUntilFieldTipDescription = "Die Zeit ohne richtigen Klick, bis das nächste Feld gezeigt wird",
			HintClickStart = "Klicke auf Start",
			Task = "Klicke die Felder so schnell wie möglich der Reihe nach an.",
			RoundDone = "Runde {0} geschafft!",
			CorrectClicks = "Richtige Klicks",
			WrongClicks = "Falsche Klicks",
			Rounds = "Runden"
		};
		static LocFastClick english = new LocFastClick {
			OptTimeLimitTitle = "Playing time",
			OptTimeLimitDescription = "The time for one game",
			OptDelayUntilFieldTipTitle = "Hint after",
			OptDelayUntilFieldTipDescription = "The time without a correct click until the next field is shown",
			HintClickStart = "Click Start",
			Task = "Click the fields in their order as fast as you can.",
			RoundDone = "Round {0} done!",
			CorrectClicks = "Correct clicks",
			WrongClicks = "Wrong clicks",
			Rounds = "Rounds"
		};
		//--------------------
		public static LocFastClick Translated {
			// Any language other than German gets English. The choice is made on each read, so
			// texts fetched after a language change are in the new language.
			get { return FmLocalization.Language == FmLanguage.German ? german : english; }
		}
	}
}
