using UnityEngine;

public class SpriteManager : MonoBehaviour
{
    public static SpriteManager instance;

    //the sprites of the chosen options
    public Sprite x => AppManager.instance.options.piecesOptions[AppManager.instance.settings.pieces.ID].x;
    public Sprite o => AppManager.instance.options.piecesOptions[AppManager.instance.settings.pieces.ID].o;
    public Sprite board => AppManager.instance.options.boardOptions[AppManager.instance.settings.board.ID].board;

    void Awake() {
        if(instance != null && instance != this) {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(this);

        //redraw the board with the chosen sprites and colors after every settings change
        Settings.Update += GUIButton.UpdateBoardEvent;
    }
}
