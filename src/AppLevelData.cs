/*
 * Holds game-wide static data: preference-style string keys, the chosen player helicopter, an
 * enemy count, a helicopter rank table and a screen-scaled font size helper.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AppLevelData{

	// singleton stuff
	static private AppLevelData instance;
	
	public static AppLevelData GetInstance(){
		if(instance == null)
			instance = new AppLevelData();
		return instance;
	}

	public static string FIRST_START_KEY = "first_start";
	public static string SHOW_LOADING_KEY = "showloading";
	public static string PLAYER_HELI_KEY = "player_helicopter";
	
	public static string GUNSHIP_HELI_KEY = "Gunship";
	public static string MI24_HELI_KEY = "Mi24";
	public static string F16_HELI_KEY = "F16";
	
	public static string F16_LOCKED_KEY = "F16_locked";
	public static string MI24_LOCKED_KEY = "mi24_locked";
	
	public static string PlayerHelicopter = string.Empty;
	public static Hashtable HelicoptersRank;

    public static int EnemyCount = 0;
	
	/// <summary>
	/// HelicoptersRank stays null until GetInstance first runs this constructor, which ranks
	/// Gunship 1 and Mi24 2; F16 gets no entry.
	/// </summary>
	private AppLevelData(){
		HelicoptersRank = new Hashtable();
		HelicoptersRank.Add(GUNSHIP_HELI_KEY,1);
		HelicoptersRank.Add(MI24_HELI_KEY,2);
	}
	public static void ResetGameData(){}
	
	
	public static int GetFontSize(int size)
	{
		// Integer division of the shorter screen side, e.g. a 1080x1920 screen with size 20 gives
		// 54; size 0 throws DivideByZeroException.
		return  Mathf.Min(Screen.width, Screen.height) / size;
	}
	
}
