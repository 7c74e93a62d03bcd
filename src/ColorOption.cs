/*
 * Data asset holding one selectable highlight color.
 */
using UnityEngine;

[CreateAssetMenu]
public class ColorOption : ScriptableObject {
    public Color color;
}
