/*
 * Lights this tile when the next move may go anywhere in it, under the TILE appearance. On every
 * UpdateBoard it recomputes that, then sets the board option's tile highlight sprite and the valid
 * move color, or hides the image. While flashing is on, Update refreshes the color each frame. It
 * subscribes in Awake and unsubscribes in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class TileHighlightManager : MonoBehaviour
{
    public int tile;
    Image tileHighlight;
    bool isValidMove;

    void Awake() {
        tileHighlight = GetComponent<Image>();
        GUIButton.UpdateBoard += UpdateTileHighlight;
    }

    void OnDestroy() {
        GUIButton.UpdateBoard -= UpdateTileHighlight;
    }

    // Called every frame
    void Update() {
        //flash the valid move highlight
        if(isValidMove && AppManager.instance.settings.validMoveFlashing.isFlashing) {
            tileHighlight.color = CellHighlightManager.ValidMoveColor();
        }
    }

    //highlight this tile if the next move can be played in it
    public void UpdateTileHighlight() {
        Board board = GameManager.instance.board;
        // The row-9 mark at (9, 9) holds the game's winner. A currentTile of 9 means the move is
        // free, so then every tile that isn't full counts.
        isValidMove = AppManager.instance.settings.validMoveAppearance.Appearance == Settings.ValidMoveAppearance.Appearances.TILE
            && board.GetBit(9, 9) == Board.Player.NONE
            && (board.currentTile == tile || (board.currentTile == 9 && !board.IsTileFull(tile)));

        tileHighlight.sprite = isValidMove ? AppManager.instance.options.boardOptions[AppManager.instance.settings.board.ID].tileHighlight : null;
        tileHighlight.color = isValidMove ? CellHighlightManager.ValidMoveColor() : new Color(1f, 1f, 1f, 0f);
    }
}
