/// This file contains platform independent code
using LorroMex.GameHelper;

namespace LorroMex {
	/// <summary>
	/// The variations, each with the nine symbols in the order they are to be clicked.
	/// </summary>
	public class FastClickGameDef : CsGameDefinition {
		public FastClickGameDef() {
			Config = new GameConfig();
			Variations.Add(new FmGameVariation("1-9", "1", "2", "3", "4", "5", "6", "7", "8", "9"));
			Variations.Add(new FmGameVariation("A-I", "A", "B", "C", "D", "E", "F", "G", "H", "I"));
		}
	}
}
