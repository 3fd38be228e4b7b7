/// This file contains platform independent code
using LorroMex.GameHelper.Config;

namespace LorroMex {
	/// <summary>
	/// FastClick's settings; both values are in seconds.
	/// </summary>
	public class GameConfig : FmGameConfig {
		public int TimeLimit = 300;
		public int NextFieldHintDelay = 30;
	}
}
