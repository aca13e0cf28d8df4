/*
 * Menu-creatable asset holding gradient ramp settings for the editor.
 */
using UnityEngine;


[CreateAssetMenu]
public class RampAsset : ScriptableObject
{
    public bool up;
    public Gradient gradient = new Gradient();
    public int size = 16;
    public bool overwriteExisting = true;
}
