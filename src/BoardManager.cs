/*
 * Shows the whole board's result as a half-transparent overlay on an Image, redrawn by
 * GUIButton.UpdateBoard or directly by BoardButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoardManager : MonoBehaviour
{
    Image wonBoard;

    void Awake() {
        wonBoard = GetComponent<Image>();
        GUIButton.UpdateBoard += UpdateBoard;
    }

    void OnDestroy() {
        GUIButton.UpdateBoard -= UpdateBoard;
    }

    /// <summary>
    /// Sets the overlay to alpha 0.5 for a sprite and alpha 0 for null; it does nothing if no Image
    /// was found.
    /// </summary>
    public void UpdateBoard(Sprite sprite) {
        if(wonBoard == null) {
            return;
        }
        wonBoard.sprite = sprite;
        wonBoard.color = sprite != null ? new Color(1f, 1f, 1f, 0.5f) : new Color(1f, 1f, 1f, 0f);
    }

    /// <summary>
    /// Reads result cell (9, 9) and maps WHITE to x, BLACK to o, and anything else to no overlay.
    /// </summary>
    public void UpdateBoard() {
        switch(GameManager.instance.board.GetBit(9, 9)) {
            case Board.Player.WHITE:
                UpdateBoard(SpriteManager.instance.x);
                break;
            case Board.Player.BLACK:
                UpdateBoard(SpriteManager.instance.o);
                break;
            default:
                UpdateBoard(null);
                break;
        }
    }
}
