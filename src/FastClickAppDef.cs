/// This file contains platform independent code
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;
using LorroMex.PlatformHelper;
using UnityEngine;

namespace LorroMex {
	/// <summary>
	/// Fixed app identity: the display name, the space-free name and the config file name are the
	/// same string, while the license file has its own name.
	/// </summary>
	internal class FastClickAppDef : IFmAppDef {
		//--------------------
		public string AppName {
			get { return "FastClick"; }
		}

		public string AppNameWithoutSpaces {
			get { return "FastClick"; }
		}

		public string ConfigFileName {
			get { return "FastClick"; }
		}

		public string LicenseFileName {
			get { return "FmMobLic"; }
		}

		public bool HasFileAccess {
			// Reports file access on every player except the web player.
			get { return !Application.isWebPlayer; }
		}
	}
}
