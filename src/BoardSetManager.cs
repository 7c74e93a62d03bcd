/*
 * Shows the chosen board set's texture on a RawImage and refreshes it on every Settings.Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoardSetManager : MonoBehaviour
{
    RawImage boardSet;
    void Awake() {
        boardSet = GetComponent<RawImage>();
    }

    void Start() {
        Settings.Update += UpdateBoardSet;
        UpdateBoardSet();
    }

    void OnDestroy() {
        Settings.Update -= UpdateBoardSet;
    }

    public void UpdateBoardSet() {
        boardSet.texture = SpriteManager.instance.board.texture;
        // The tint is applied only when the chosen board option asks to match the background's
        // text color; otherwise the color is left unchanged.
        if(AppManager.instance.options.boardOptions[AppManager.instance.settings.board.ID].matchTextColor) {
            boardSet.color = AppManager.instance.options.backgroundOptions[AppManager.instance.settings.background.ID].textColor;
        }
    }
}
