using UnityEngine;

/// <summary>
/// Holds the PlayerPrefs key names of the settings, progress and unlocks, so every script reads and
/// writes the same keys.
/// </summary>
public class SharedPreferences
{
    public static string musicCheck = "musicCheck";
    public static string controlCheck = "controlCheck";
    public static string vibrationCheck = "vibrationCheck";
    public static string highScore = "highScore";
    public static string existingCoins = "existingCoins";
    public static string FreeCoins = "FreeCoins";
    public static string characterID = "characterID";
    public static string player2 = "player2";
    public static string player3 = "player3";
    public static string player4 = "player4";
    public static string player5 = "player5";
    public static string player6 = "player6";
    public static string player7 = "player7";
    public static string player8 = "player8";
    public static string player9 = "player9";
    public static string player10 = "player10";
    public static string player11 = "player11";
    public static string player12 = "player12";
}
