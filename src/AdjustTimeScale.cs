/*
 * Scrolling the mouse wheel changes game speed in steps of 0.1. The physics step is kept in
 * proportion to the speed, and the new scale is shown on an attached TextMeshPro label. Quitting
 * restores normal speed.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AdjustTimeScale : MonoBehaviour {
    
    TextMeshProUGUI textMesh;
    
    void Start () {
        
        textMesh = GetComponent<TextMeshProUGUI>();
    }
    void Update ()
    {
            if (Input.GetAxis("Mouse ScrollWheel") > 0f)
            {
                // When timeScale is already at or above 1, scrolling up leaves it unchanged but
                // still refreshes fixedDeltaTime and the label.
                if (Time.timeScale < 1)
                {
                    Time.timeScale = Time.timeScale + 0.1f;
                }
                // Scaling the 0.02 s step with timeScale keeps physics steps per real second
                // constant; at 0.5 the step becomes 0.01.
                Time.fixedDeltaTime = 0.02F * Time.timeScale;
                if (textMesh != null) {textMesh.text = "Time Scale : " + Math.Round(Time.timeScale,2);}

            }
            else if (Input.GetAxis("Mouse ScrollWheel") < 0f)
            {
                
                // The 0.2 threshold stops scrolling down near 0.1, so this branch never drives the
                // scale to 0.
                if (Time.timeScale >= 0.2f)
                {
                    
                    Time.timeScale = Time.timeScale - 0.1f;
                }
                
                Time.fixedDeltaTime = 0.02F * Time.timeScale;
                
                if (textMesh != null) {textMesh.text = "Time Scale : " + Math.Round(Time.timeScale,2);}
            }
         
    }

    void OnApplicationQuit(){

        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02F * Time.timeScale;

    }
    
}
