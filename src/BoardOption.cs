using UnityEngine;

[CreateAssetMenu]
public class BoardOption : ScriptableObject {
    /// <summary>
    /// Tinting with the background text color happens only when matchTextColor is true.
    /// </summary>
    public Sprite board;
    public Sprite tileHighlight;
    public bool matchTextColor;
}
