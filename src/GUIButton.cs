using UnityEngine;

public class GUIButton : MonoBehaviour
{
    public static event System.Action UpdateBoard;

    public static void UpdateBoardEvent() {
        UpdateBoard?.Invoke();
    }

    //show the move before the current one
    public void PreviousMove() {
        ShowMove(GameManager.instance.game.moves.GetMove(GameManager.instance.currentMove).PreviousMove());
    }

    //show the move after the current one on its line
    public void NextMove() {
        ShowMove(GameManager.instance.game.moves.GetMove(GameManager.instance.currentMove).NextMove());
    }

    void ShowMove(MoveNode move) {
        GameManager.instance.currentMove = move.GetPosition();
        GameManager.instance.board = move.board.Clone();
        UpdateBoardEvent();
    }
}
