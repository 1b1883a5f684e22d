/*
 * Holds public static string keys whose values equal their own field names; it has no methods or
 * instance state.
 */
using UnityEngine;

public class CoreData
{
	public static string soundMute = "soundMute";
	public static string sharedOnFb = "sharedOnFb";
	public static string removeAds = "removeAds";
	public static string userID = "userID";
	public static string showICloudSetupPopup = "showICloudSetupPopup";
	public static string defaultAdNetwork = "defaultAdNetwork";
}
