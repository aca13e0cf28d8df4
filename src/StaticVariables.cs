/*
 * Static fields shared by scripts across scenes; their values persist until code reassigns them or
 * the process restarts.
 */
using UnityEngine;
using UnityEngine.UI;


public class StaticVariables : MonoBehaviour {

	public static bool levelFailed;
	public static bool levelcompleted ;
	public static int selectedPanId;
	public static bool newCarUnlocked;
	public static bool started;
	public static bool loading;
	public static bool watchVideo;
	public static bool gameEnded;
	public static float soundVolume;
}
