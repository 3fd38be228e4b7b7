/// This file contains platform independent code

namespace LorroMex {
	public enum EsGameState {
		eBegin,
		eRunning,
		ePausing,
		eShowResult
	}
}
