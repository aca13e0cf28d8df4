using UnityEngine;
using UnityEngine.UI;

public class Finish : MonoBehaviour {

	public Text distanceText;
	void OnTriggerEnter(Collider other) {
		// The distance label is reset to "0m" when the player enters.
		if (other.gameObject.tag == "Player") {
			StaticVariables.levelcompleted = true;
			distanceText.text = "0m";
		}
	}
}
