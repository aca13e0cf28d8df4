using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each moved frame compares the current touch against where its finger began, so a held drag keeps
/// nudging the player every frame until the finger lifts.
/// </summary>
public class Dragging : MonoBehaviour{

	public GameObject Player;
	public bool up,down,left,right;
	public float xMoved,yMoved;
	Dictionary<int, Touch> initTouch = new Dictionary<int, Touch>();
	bool swiped;
	public bool started;
	float distance;
	bool swipedLeft;
	

	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag ("Player");
		swiped = false;
		left = false;
		right = false;
		up = false;
		down = false;
		started = false;
	}
	
	// Update is called once per frame
	void Update () {
		foreach (Touch thisTouch in Input.touches) {
			if(thisTouch.phase == TouchPhase.Began) {
                initTouch[thisTouch.fingerId] = thisTouch;
			}
			else {
				if(thisTouch.phase == TouchPhase.Moved) {
					swiped = true; 
					// Positive xMoved means the finger went left of its start, so the player moves
					// by -3 on x; the left/right/up/down flags block a direction when set.
					xMoved = initTouch.GetValueOrDefault(thisTouch.fingerId).position.x - thisTouch.position.x ;
					float yMoved = initTouch.GetValueOrDefault(thisTouch.fingerId).position.y - thisTouch.position.y ;
					float distance = Mathf.Sqrt (xMoved * xMoved + yMoved * yMoved);
					bool swipedSideways = Mathf.Abs (xMoved) > Mathf.Abs (yMoved);

					// Zero distance means the finger has not left its start point, so no direction
					// is applied.
					if (distance > 0) {
						if (!left && swipedSideways && xMoved > 0) {
							Player.transform.Translate (new Vector3 (-3f, 0, 0));
						}
						if (!right && swipedSideways && xMoved < 0) {
							Player.transform.Translate (new Vector3 (3f, 0, 0));

						}
						// A downward swipe moves back 6 units while an upward one moves forward
						// only 4, so the two do not cancel.
						if (!down && !swipedSideways && yMoved > 0) {
							Player.transform.Translate (new Vector3 (0,0, -6f));

						}
						if (!up && !swipedSideways && yMoved < 0) {
							Player.transform.Translate (new Vector3 (0, 0, 4f));

						}
					}
					

				}
				else if (thisTouch.phase == TouchPhase.Ended) {
					initTouch.Remove(thisTouch.fingerId);
					swiped = false;

				}
			}
				}
			   

	}
}
