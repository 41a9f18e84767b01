/*
 * Holds the game's global state in static fields: language, platform links, level, score and coins
 * with a saved copy, and ranking parameters. Initialize runs once per process. It sets the
 * language before TextLibrary, WindowManager and Achievement start, and it resets level progress.
 * SaveProgress and LoadGame copy progress between the current and stored fields, and
 * GenerateScoreString builds the ranking request.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour
{
public static string URL_RANKING = "http://games.example/facebook/ranking/index.php?d=";
public static int ID_GAME = 5;
public static int ID_RANKING = 5;

public static string URL_DIGITAL_STORE;
public static string URL_FULL_GAME = String.Empty;
public static RuntimePlatform PLATFORM; 

/// <summary>
/// Set by SetLanguage. FontsManager.Awake reads it, so Initialize must run before that Awake for
/// the "tr" font swap to apply.
/// </summary>
public static string LANGUAGE; //Can be "es, fr, en, de, tr"
//Directions Levels.
public static int DIRECTION_UP = 0;
public static int DIRECTION_DOWN = 1;
public static int DIRECTION_LEFT = 2;
public static int DIRECTION_RIGHT = 3;
//Levels.
public static int LOAD_OPENING = 0;
public static int LOAD_LEVELS = 1;
public static int LOAD_MENU = 2;
//Game configuration.
public static bool IS_DEMO;
public static int LAST_DEMO_LEVEL = 5;
//Game variables.
public static int currentLevelUntouchable;
public static int currentLevel;
public static int currentScore;
public static int currentCoins;
public static int storedScore;
public static int storedLevel;
public static int storedCoins;
public static int rankedScore;
public static bool allowContinue;
public static int levelsCompletedAlive;
public static bool levelCleardAlive;
    //Score Alphanumeric
    private static string[] ALPHANUMERIC = new string[] {"1","p","0","4","5","6","7","8","6","j","0","4","9"};
    
	private static bool isInitialized = false;
    //Basic params for game initialization.
    public static void Initialize () {
        // Later calls do nothing. currentScore and currentCoins are not reset here; NewGame does
        // that.
        if(!isInitialized)
		{
			SetLanguage();
			TextLibrary.Initialize();
			WindowManager.Initialize();

			if (Application.platform == RuntimePlatform.IPhonePlayer) 
			{
				//Links.
				URL_DIGITAL_STORE = "http://games.example/games/iphone00-es.php";
				URL_FULL_GAME = "http://itunes.apple.com/us/app/gibson-shooting-training-new/id503563626?l=es&ls=1&mt=8";
			}
			else
			{
				//Links
				URL_DIGITAL_STORE = "http://games.example/games/android-es.php";
				URL_FULL_GAME = "https://market.android.com/details?id=com.quavazo.Gibson_shooting_training&feature=search_result#?t=W251bGwsMSwyLDEsImNvbS5kaWdpdGFsam9rZXJzLkdpYnNvbl9zaG9vdGluZ190cmFpbmluZyJd";
			}
			
	        currentLevel = 1;
	        allowContinue = false;
	        storedLevel = 1;
	        storedScore = 0;
	        currentLevelUntouchable = 0;
	        levelsCompletedAlive = 0;
	        levelCleardAlive = true;
			isInitialized = true;
			Achievement.Initialize();
		}
    }
    public static void NextLevel () {
        levelCleardAlive = true;
        currentLevel++;
    }
    public static void BackToMenu () {
		print("cargo "+LOAD_MENU);
        Application.LoadLevel(LOAD_MENU);
    }
    public static void SaveProgress () {
        allowContinue = true;
        storedLevel = currentLevel;
        storedScore = currentScore;
        storedCoins = currentCoins;
    }
   /// <summary>
   /// Starts at level 1 with zero score and coins; the stored copy and allowContinue are left
   /// unchanged.
   /// </summary>
   public static void NewGame () {
        currentLevel = 1;
        currentScore = 0;
        currentCoins = 0;
    }
    /// <summary>
    /// Restores what SaveProgress last copied. Before any save, that is level 1, score 0 and coins
    /// 0.
    /// </summary>
    public static void LoadGame () {
        currentLevel = storedLevel;
        currentScore = storedScore;
        currentCoins = storedCoins;
    }
    public static void ResetGame () {
    }
    //----------------Operation Rank functions
    //Create string with level to send.
    public static string GenerateScoreString () 
	{
        // Integer Random.Range excludes its max, so the index picked runs from 0 to Length-2.
        string cadena1 = ALPHANUMERIC[UnityEngine.Random.Range(0,(ALPHANUMERIC.Length-1))];
        // The prefix 1 or 2 marks ID_GAME as one or two digits; with ID_GAME 5 this gives "15".
        string cadena2 = (ID_GAME<10)?"1":"2";
        cadena2 += ID_GAME;
        string cadena3 = ALPHANUMERIC[UnityEngine.Random.Range(0,(ALPHANUMERIC.Length-1))];
        string cadena4 = (ID_RANKING<10)?"1":"2";
        cadena4 += ID_RANKING;
        string cadena5 = ALPHANUMERIC[UnityEngine.Random.Range(0,(ALPHANUMERIC.Length-1))];
        // A score of 100 gives 700; scores above about 306 million overflow int and wrap.
        int cadena6 = currentScore*7;
        
        return URL_RANKING+cadena1+cadena2+cadena3+cadena4+cadena5+cadena6;
    }
	//----------------Tratamiento del idioma
	//Determina el idioma que usaráel juego.
	public static void SetLanguage () 
	{
		//Idioma.
		if (Application.platform != RuntimePlatform.IPhonePlayer)
		{
			// Only these four system languages map to a code, and all others give "en". On iPhone
			// the saved "language" preference is used instead. A missing key yields an empty
			// string, which the check below turns into "en", as it does any code other than es,
			// fr, de or tr.
			if (Application.systemLanguage.ToString()=="Spanish") LANGUAGE = "es";
			else if (Application.systemLanguage.ToString()=="German") LANGUAGE = "de";
			else if (Application.systemLanguage.ToString()=="French") LANGUAGE = "fr";	
			else if (Application.systemLanguage.ToString()=="Turkish") LANGUAGE = "tr";			
			else LANGUAGE = "en";
		} else LANGUAGE = PlayerPrefs.GetString("language");
		//En caso de que el idioma del Launguage no esté entre los idiomas
		//admitidos, o que sea stting.empty, se asigna ingles por defecto.
		if (String.IsNullOrEmpty(LANGUAGE) || (LANGUAGE !="es" && LANGUAGE !="fr" && LANGUAGE !="de" && LANGUAGE !="tr") )
			LANGUAGE = "en";
	}
	
	//-------------- Miscelaneos
	public static bool IsOnline () {
		// Reports only whether a network is reachable, not whether a request will succeed.
		return (Application.internetReachability != NetworkReachability.NotReachable);
	}	
}
