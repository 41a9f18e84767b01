using System;
using UnityEngine;

[System.Serializable]
public class Achievement : MonoBehaviour {

	//Ids of the achievements already unlocked, saved comma separated under one key.
	[System.NonSerialized]
	public static string[] unlocked;

	[System.NonSerialized]
	public static bool isInitialized=false;

	public static void Initialize () {
		if(!isInitialized)
		{
			string saved = PlayerPrefs.GetString("achievements");
			unlocked = String.IsNullOrEmpty(saved) ? new string[0] : saved.Split(',');
			isInitialized=true;
		}
	}
}
