using UnityEngine;
using UnityEngine.UI;

public class Finish : MonoBehaviour {

	public Text distanceText;
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			StaticVariables.levelcompleted = true;
		}
		// The distance label is reset to "0m" for any collider entering, not only the player.
		distanceText.text = "0m";
	}
}
