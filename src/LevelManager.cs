/*
 * Static, unserialized slots for the current LEVEL and a PlayerPrefs reference.
 */
using UnityEngine;

[System.Serializable]
public class LevelManager : MonoBehaviour {
	
	[System.NonSerialized]
	public static LEVEL current_level ;
	
	[System.NonSerialized]
	public static PlayerPrefs player_data;
}
