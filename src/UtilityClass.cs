/*
 * Static holders for the app's package names and the per-platform banner, interstitial and Unity
 * Ads identifiers. ScoreScript reads android_Interstitial_ID each time it builds an interstitial.
 */
using UnityEngine;

public class UtilityClass
{
    public static string Android_PackagName = "com.telletix.sniperx_hitman_contract_killer";
    public static string IOS_PackageName = "com.telletix.sniperx.hitman.contract.killer";


    public static string android_banner_ID = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
    public static string android_Interstitial_ID = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";


    public static string IOS_banner_ID = "YOUR_IOS_BANNER_AD_UNIT_ID";
    public static string IOS_Interstitial_ID = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";



    //Unity Ad 
    public static string android_UnityID = "YOUR_ANDROID_UNITY_GAME_ID";
    public static string IOS_UnityID = "YOUR_IOS_UNITY_GAME_ID";


}
