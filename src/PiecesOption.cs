/*
 * Data asset holding one piece set's sprites and colors.
 */
using UnityEngine;

[CreateAssetMenu]
public class PiecesOption : ScriptableObject {
    public Sprite x;
    public Sprite o;
    public Color white;
    public Color black;
    public Sprite cellHighlight;
}
