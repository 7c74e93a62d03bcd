/*
 * Shows or hides one cell's piece: a sprite is drawn opaque white, and null leaves the image fully
 * transparent.
 */
using UnityEngine;
using UnityEngine.UI;

public class CellManager : MonoBehaviour
{
    Image piece;

    void Awake() {
        piece = GetComponent<Image>();
    }

    public void UpdatePiece(Sprite sprite) {
        piece.sprite = sprite;
        piece.color = sprite != null ? new Color(1f, 1f, 1f, 1f) : new Color(1f, 1f, 1f, 0f);
    }
}
