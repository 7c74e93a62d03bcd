/*
 * Shows who won this tile. On every UpdateBoard it reads the winner stored at (tile, 9) and shows
 * the X or O sprite at half alpha, or hides the image when there is no winner. It subscribes in
 * Awake and unsubscribes in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class TileManager : MonoBehaviour
{
    public int tile;
    Image wonTile;

    void Awake() {
        wonTile = GetComponent<Image>();
        GUIButton.UpdateBoard += UpdateTile;
    }

    void OnDestroy() {
        GUIButton.UpdateBoard -= UpdateTile;
    }

    public void UpdateTile(Sprite sprite) {
        if(wonTile == null) {
            return;
        }
        wonTile.sprite = sprite;
        wonTile.color = sprite != null ? new Color(1f, 1f, 1f, 0.5f) : new Color(1f, 1f, 1f, 0f);
    }

    public void UpdateTile() {
        switch(GameManager.instance.board.GetBit(tile, 9)) {
            case Board.Player.WHITE:
                UpdateTile(SpriteManager.instance.x);
                break;
            case Board.Player.BLACK:
                UpdateTile(SpriteManager.instance.o);
                break;
            default:
                UpdateTile(null);
                break;
        }
    }
}
