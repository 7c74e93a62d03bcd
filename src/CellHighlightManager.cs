using UnityEngine;
using UnityEngine.UI;

public class CellHighlightManager : MonoBehaviour
{
    Image highlight;
    bool isValidMove;

    void Awake() {
        highlight = GetComponent<Image>();
    }

    // Called every frame
    void Update() {
        //flash the valid move highlight
        if(isValidMove && AppManager.instance.settings.validMoveFlashing.isFlashing) {
            highlight.color = ValidMoveColor();
        }
    }

    //highlight the previous move, or the cell if the next move can be played in it
    public void UpdateHighlight(int tile, int cell) {
        AvailableOptions options = AppManager.instance.options;
        Settings settings = AppManager.instance.settings;
        Settings.ValidMoveAppearance.Appearances appearance = settings.validMoveAppearance.Appearance;

        isValidMove = false;
        highlight.sprite = null;

        if(tile == GameManager.instance.previousTile && cell == GameManager.instance.previousCell) {
            highlight.color = options.previousMoveColorOptions[settings.previousMoveColor.ID].color;
        } else if((appearance == Settings.ValidMoveAppearance.Appearances.CELL || appearance == Settings.ValidMoveAppearance.Appearances.DOT) && GameManager.instance.board.IsValidMove(tile, cell)) {
            isValidMove = true;
            //a dot is the pieces' cell highlight, a cell is colored whole
            if(appearance == Settings.ValidMoveAppearance.Appearances.DOT) {
                highlight.sprite = options.piecesOptions[settings.pieces.ID].cellHighlight;
            }
            highlight.color = ValidMoveColor();
        } else {
            highlight.color = new Color(1f, 1f, 1f, 0f);
        }
    }

    //the valid move color, faded by the flashing
    public static Color ValidMoveColor() {
        AvailableOptions options = AppManager.instance.options;
        Settings settings = AppManager.instance.settings;
        Color color = options.validMoveColorOptions[settings.validMoveColor.ID].color;

        //the color of the player to move
        if(settings.validMoveColor.VMColor == Settings.ValidMoveColor.VMCOptions.PIECE_COLORS) {
            PiecesOption pieces = options.piecesOptions[settings.pieces.ID];
            color = GameManager.instance.board.isPlayerWhite ? pieces.white : pieces.black;
        }

        if(settings.validMoveFlashing.isFlashing) {
            color.a = AppManager.instance.flashProgression / (settings.flashingSpeed.Value / 2);
        }
        return color;
    }
}
