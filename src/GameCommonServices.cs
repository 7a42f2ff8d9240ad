/*
 * At Start, gets the SignalManager from the service locator and initialises its Facebook, Google
 * and Flurry analytics wrappers with app IDs, passing false to each. Only the Android Google and
 * Flurry constants are passed.
 */
using UnityEngine;
using DG.Tweening;
using VellaDor.Zombie.Common;

public class GameCommonServices : MonoBehaviour
{
	public const string GoogleDevID = "YOUR_GOOGLE_ANALYTICS_DEV_ID";
	public const string GoogleProANDROIDID = "YOUR_GOOGLE_ANALYTICS_ANDROID_ID";
	public const string GoogleProIOSID = "YOUR_GOOGLE_ANALYTICS_IOS_ID";
	public const string FluryProANDROIDID = "YOUR_FLURRY_ANDROID_KEY";
	public const string FluryProIOSIDID = "YOUR_FLURRY_IOS_KEY";
	public const string FluryDevID = "YOUR_FLURRY_DEV_KEY";
	public const string AdjustID = "YOUR_ADJUST_APP_TOKEN";
	void Start(){		
		VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.SignalManager> ().facebookAnalytics.Init ("YOUR_FACEBOOK_APP_ID",false);
		VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.SignalManager> ().googleAnalytics.Init (GoogleProANDROIDID,false);
		VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.SignalManager> ().fluryAnalytics.Init (FluryProANDROIDID,false);
	}
}
