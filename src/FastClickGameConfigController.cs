/*
 * Builds the FastClick settings form: the standard config controls come first, then two sliders
 * bound to the passed GameConfig, one for the time limit and one for the delay before the next
 * field hint, each followed by a separator. The sliders read and write that config object directly
 * through lambdas.
 */
using System.IO;
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;
using LorroMex.Helper.Localization;
/// This file contains platform independent code

namespace LorroMex {
	public class FastClickGameConfigController : FmGameConfigWindowController {
		//--------------------
		protected override FmAutoMaskCollection CreateConfigAutoMask(FmGameConfig config) {
			GameConfig myConfig = config as GameConfig;

			FmAutoMaskCollection amItems = new FmAutoMaskCollection();
			FmAutoMaskGameConfigStandardControls.Create(amItems, null);
				                        
			// TimeLimit is stored in seconds but shown in whole minutes from 2 to 15: a stored 330
			// reads as 5, and slider value 7 is saved as 420.
			amItems.Add(new FmAutoMaskSliderData(
				 LocFastClick.Translated.OptTimeLimitTitle,
				 LocFastClick.Translated.OptTimeLimitDescription,
				 2, 15, 0,
				 false,
				 () => myConfig.TimeLimit / 60,
				 (float value) => myConfig.TimeLimit = (int)value * 60,
				 (value) => string.Format("{0} {1}", value, LocCommon.Translated.MinutesLong)
			));
			
			amItems.AddSeparator();

			amItems.Add(new FmAutoMaskSliderData(
			  	LocFastClick.Translated.OptDelayUntilFieldTipTitle,
			   	LocFastClick.Translated.OptDelayUntilFieldTipDescription,
			    25, 180, 0,
				false,
				() => myConfig.NextFieldHintDelay,
				(float value) => myConfig.NextFieldHintDelay = (int)value,
				(value) => string.Format("{0} {1}", value, LocCommon.Translated.SecondsLong)
			));
			
			amItems.AddSeparator();

			return amItems;
		}
	}
}
