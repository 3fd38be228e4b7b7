/// This file contains platform independent code

using LorroMex.GameHelper;
using LorroMex.Helper;
using LorroMex.Helper.Localization;
using LorroMex.PlatformHelper;
using UnityEngine;

namespace LorroMex {
	/// <summary>
	/// FastClick's main menu controller: it initializes the app through FastClickAppProvider and
	/// supplies FastClickGameConfigController, so settings show FastClick's own sliders.
	/// </summary>
	public class FastClickMainMenuController : FmMainMenuController {
		public FastClickMainMenuController(IFmMainMenuView view): base(view) {}
		//--------------------
		public override void InitializeApp() {
			FastClickAppProvider.InitializeApp();
		}

		public override FmGameConfigWindowController GetGameConfigWindowController() {
			return new FastClickGameConfigController();
		}
	}
}
