/// This file contains platform independent code
using System.Collections.Generic;
using LorroMex.GameHelper;

namespace LorroMex {
	/// <summary>
	/// What the FastClick game controller shows beside the common game view.
	/// </summary>
	public interface IFastClickView : IFmGameView {
		void SetGameState(EsGameState state);
		void ShowFields(List<Field> fields, bool animate);
		void ShowCorrectClick(Field field);
		void ShowWrongClick(Field field);
		void ShowNextFieldToClick(Field field);
	}
}
