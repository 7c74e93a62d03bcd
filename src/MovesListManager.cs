/*
 * Fills its text with the game's printed move list, and refreshes it each time UpdateMoves or
 * Settings.Update is raised.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovesListManager : MonoBehaviour
{
    public static System.Action UpdateMoves;
    Text movesList;

    void Awake() {
        movesList = GetComponent<Text>();
    }

    void Start() {
        UpdateMoves += UpdateMovesList;
        //the notation is a setting
        Settings.Update += UpdateMovesList;
    }

    void OnDestroy() {
        // Both events are static, so without these removals they would keep calling this destroyed
        // object.
        UpdateMoves -= UpdateMovesList;
        Settings.Update -= UpdateMovesList;
    }

    public void UpdateMovesList() {
        movesList.text = GameManager.instance.game.moves.PrintAllMoves();
    }
}
