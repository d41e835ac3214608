/*
 * Asset describing one brick shape: a name, the one-character code MainGame matches, and a mesh.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "SO/ShapeSO")]
public class ShapeSO : ScriptableObject
{
    public string name;
    public char shortName;
    public Mesh brickMesh;

    public string getName()
    {
        return name;
    }
}
