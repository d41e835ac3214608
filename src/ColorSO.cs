/*
 * Colour asset: a name, a one-character code for board logs, and the brick material.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "SO/ColorSO")]
public class ColorSO : ScriptableObject
{
    public string name;
    public char shortName;
    public Material brickMaterial;

    public string getName()
    {
        return name;
    }
}
