using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    #region Game States
    public enum BoardState
    {
        PLAY_GAME,
        ANALYSIS,
        BOARD_EDITOR
    }
    #endregion

    public Game game = new();
    public Board board = new();

    public List<int> currentMove;

    public int previousTile = -1;
    public int previousCell = -1;

    public BoardState boardState;

    // Awake is called before the game begins
	private void Awake()
    {
        // if an instance already exists
		if (instance != null && instance != this)
        {
            // A duplicate leaves before subscribing, so UpdatePreviousMove is hooked only once.
            Destroy(gameObject);
            return;
        }

        //this is the first instance
        instance = this;
        DontDestroyOnLoad(this);

        //update the last move every time the board is updated
        GUIButton.UpdateBoard += UpdatePreviousMove;
    }

    // Called when the game begins
    private void Start()
    {
        // {0} addresses the root of game.moves, meaning no move has been played yet.
        currentMove = new() { 0 };
    }

    /*
     * Update the previous move so the board can update the highlighted pieces
     */
    private void UpdatePreviousMove()
    {
        // currentMove must address an existing node, because GetMove returns null past the end of
        // a line.
        previousTile = game.moves.GetMove(currentMove).tile;
        previousCell = game.moves.GetMove(currentMove).cell;
    }
}
