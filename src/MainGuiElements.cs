/// This file contains platform independent code
using UnityEngine;

namespace LorroMex {
	/// <summary>
	/// Serializable so Unity shows these label and button references in the inspector and saves
	/// them with the scene. Each property reads or writes the referenced label text or the button's
	/// enabled flag directly, so all references must be assigned before use.
	/// </summary>
	[System.Serializable]
	public class MainGuiElements {
		public UILabel LabelHintWhatToTo;
		public UILabel LabelTimeTitle;
		public UILabel LabelTimeValue;
		public UILabel LabelStartButtonText;
		public UIButton StartButton;
		//---------------------------
		public string HintWhatToDo {
			get { return LabelHintWhatToTo.text;}
			set { LabelHintWhatToTo.text = value;}
		}
		//---------------------------
		public string TimeValue {
			get { return LabelTimeValue.text;}
			set { LabelTimeValue.text = value;}
		}
		//---------------------------
		public string TextOnStartButton {
			get { return LabelStartButtonText.text;}
			set { LabelStartButtonText.text = value;}
		}
		//---------------------------
		public string TextOnTimeLabel {
			get { return LabelTimeTitle.text;}
			set { LabelTimeTitle.text = value;}
		}
		//---------------------------
		public bool StartButtonEnabled {
			get {return StartButton.isEnabled;}
			set { StartButton.isEnabled = value;}
		}
	}
}
