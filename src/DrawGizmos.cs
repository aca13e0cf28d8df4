/*
 * Shows a translucent red 15-unit cube around this object when selected in the editor.
 */
using UnityEngine;

public class DrawGizmos : MonoBehaviour {

	void OnDrawGizmosSelected() {
		Gizmos.color = new Color(1, 0, 0, 0.5f);
		Gizmos.DrawCube(transform.position, new Vector3(15, 15, 15));
	}
}
