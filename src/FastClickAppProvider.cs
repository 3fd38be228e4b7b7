/// This file contains platform independent code

using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.PlatformHelper;

namespace LorroMex {
    //---------------------------
    /// <summary>
    /// stellt alle notwendigen Informationen für die App FastClick zur
    /// Verfügung. Die Initialisierung liegt auch hier.
    /// </summary>
	public class FastClickAppProvider : IFmGetAppDef, IFmGetGameDef, IFmPlatformInitializer {
        //---------------------------
        public static bool InitializeApp() {
			// One provider instance serves as app definition, game definition and platform
			// initializer.
			FastClickAppProvider provider = new FastClickAppProvider();
			return FmAppController.InitializeApp(provider, provider, provider);
		}

		public IFmAppDef GetAppDef() {
			return new FastClickAppDef();
		}

		public CsGameDefinition GetGameDef() {
			return new FastClickGameDef();
		}

        /// <summary>
        /// Verbindung des verarbeitenden Codes mit der jeweiligen Unity-Engine herstellen
        /// </summary>
		public void ConnectHelperDLLs(IFmAppDef appDefs) {
			ConnectHelperDLLsToUnity.Connect(appDefs);
		}
	}
}
