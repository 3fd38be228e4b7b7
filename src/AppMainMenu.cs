/// This file contains platform independent code

using LorroMex.GameHelper;

namespace LorroMex {
	public class AppMainMenu : FmUnityMainMenu {
		//--------------------
		protected override FmMainMenuController GetMainMenuController(IFmMainMenuView view) {
			// Returns the FastClick controller, which brings the FastClick settings window and app
			// initialization.
			return new FastClickMainMenuController(view);
		}
	}
}
