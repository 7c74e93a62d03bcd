/*
 * Handles one clickable cell of the board. Its coord holds a tile index and then a cell index,
 * which are stored into previousTile and previousCell after a move. Awake finds the cell, tile and
 * board display components and joins the static Update event, so a placement on any button
 * refreshes every button's highlight and tile highlight. OnButtonPush applies a click according to
 * GameManager's board state: a played move, an analysis branch, or a direct edit.
 * GUIButton.UpdateBoard later redraws each button's piece and highlight from the board, and
 * OnDestroy removes these subscriptions.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoardButton : MonoBehaviour
{
    /// <summary>
    /// Index 0 is used as the tile and index 1 as the cell; for example, GetBit(coord[0], 9) reads
    /// the result of the whole tile.
    /// </summary>
    public int[] coord = new int[2];
    CellManager cellManager;
    CellHighlightManager cellHighlightManager;
    TileManager tileManager;
    TileHighlightManager tileHighlightManager;
    BoardManager boardManager;
    /// <summary>
    /// Static and shared by all buttons, so one Invoke after a placement redraws every subscribed
    /// highlight together.
    /// </summary>
    public static event System.Action Update;

    /// <summary>
    /// The lookups depend on a fixed hierarchy, with TileManager two levels up and BoardManager
    /// three levels up; each one that is missing is logged with this button's coordinates.
    /// </summary>
    void Awake() {
        cellManager = GetComponentInChildren<CellManager>();
        cellHighlightManager = GetComponent<CellHighlightManager>();
        tileManager = transform.parent.parent.GetComponentInChildren<TileManager>();
        tileHighlightManager = GetComponentInParent<TileHighlightManager>();
        boardManager = transform.parent.parent.parent.GetComponentInChildren<BoardManager>();

        if(cellManager == null) {
            Debug.LogWarning("fuck " + coord[0] + " " + coord[1]);
        }
        if(cellHighlightManager == null) {
            Debug.LogWarning("shit " + coord[0] + " " + coord[1]);
        }
        if(tileManager == null) {
            Debug.LogWarning("tits " + coord[0] + " " + coord[1]);
        }
        if(tileHighlightManager == null) {
            Debug.LogWarning("dick " + coord[0] + " " + coord[1]);
        }
        if(boardManager == null) {
            Debug.LogWarning("cock " + coord[0] + " " + coord[1]);
        }
        Update += UpdateHighlight;
        Update += tileHighlightManager.UpdateTileHighlight;
    }

    void Start() {
        GUIButton.UpdateBoard += UpdatePiece;
        GUIButton.UpdateBoard += UpdateHighlight;
    }

    void OnDestroy() {
        GUIButton.UpdateBoard -= UpdatePiece;
        GUIButton.UpdateBoard -= UpdateHighlight;
        //a pushed button has subscribed again with each move
        Update = (System.Action) System.Delegate.RemoveAll(Update, (System.Action) UpdateHighlight);
        // The tile highlight handler is added once in Awake, so one -= balances it.
        Update -= tileHighlightManager.UpdateTileHighlight;
    }

    //Place a piece when button is pressed
    public void OnButtonPush() {
        // Flags are combined into properties and stored with the new MoveNode, so the moves list
        // can mark free moves, finished tiles and a finished game.
        MoveNode.MoveProperties properties = MoveNode.MoveProperties.NONE;

        switch(GameManager.instance.boardState) {
            case GameManager.BoardState.PLAY_GAME:
                //don't allow playing moves if you're not at the most recent node in the move tree
                if(!GameManager.instance.board.Equals(GameManager.instance.game.moves.LastMove().board)) {
                    Debug.Log("You can only view past moves, not edit them.");
                    return;
                }
                if(GameManager.instance.board.IsValidMove(coord[0], coord[1])) {
                    // This is read before PlacePiece because placing changes the board; a
                    // currentTile of 9 on the last stored board is what marks this move as
                    // FREE_MOVE.
                    if(GameManager.instance.game.moves.LastMove().board.currentTile == 9) {
                        properties |= MoveNode.MoveProperties.FREE_MOVE;
                    }

                    GameManager.instance.board.PlacePiece(coord[0], coord[1]);

                    // After the placement, GetBit(tile, 9) holds that tile's result and GetBit(9,
                    // 9) holds the whole board's result; each is compared with the player that
                    // GetPlayer(true) reports, the same player whose sprite GetPlayerPiece draws.
                    if(GameManager.instance.board.GetBit(coord[0], 9) == GameManager.instance.board.GetPlayer(true)) { //Tile is done
                        properties |= MoveNode.MoveProperties.CHECK;
                        tileManager.UpdateTile(GetPlayerPiece());
                    }
                    if(GameManager.instance.board.GetBit(9, 9) == GameManager.instance.board.GetPlayer(true)) { //Game is done
                        properties |= MoveNode.MoveProperties.CHECKMATE;
                        boardManager.UpdateBoard(GetPlayerPiece());
                    }
                    cellManager.UpdatePiece(GetPlayerPiece());
                    
                    // These coordinates are recorded before the broadcast so that the highlight
                    // handlers see the move just made.
                    GameManager.instance.previousTile = coord[0];
                    GameManager.instance.previousCell = coord[1];
                    // Each push adds one more copy of this button's handler, so the broadcast
                    // below runs it once per push so far, along with every other button's
                    // handlers.
                    Update += UpdateHighlight;
                    Update?.Invoke();

                    //add move
                    GameManager.instance.game.moves.LastMove().AddMove(coord[0], coord[1], GameManager.instance.board.Clone(), properties);

                    //increment the current move
                    GameManager.instance.currentMove[0]++;

                    // The list is refreshed only after the node has been added under the last move
                    // and currentMove[0] has been advanced, which in play mode is the only index
                    // moved forward.
                    MovesListManager.UpdateMoves?.Invoke();
                } else {
                    Debug.Log("Invalid Move");
                }
                break;
            // Unlike play mode, this works from whatever position is shown, and currentMove is not
            // advanced.
            case GameManager.BoardState.ANALYSIS:
                //analyze indivitiual moves
                if(GameManager.instance.board.IsValidMove(coord[0], coord[1])) {
                    // Here FREE_MOVE is read from the live board's currentTile rather than from
                    // the last stored node, because the shown position may be an earlier one.
                    if(GameManager.instance.board.currentTile == 9) {
                        properties |= MoveNode.MoveProperties.FREE_MOVE;
                    }

                    GameManager.instance.board.PlacePiece(coord[0], coord[1]);

                    if(GameManager.instance.board.GetBit(coord[0], 9) == GameManager.instance.board.GetPlayer(true)) { //Tile is done
                        properties |= MoveNode.MoveProperties.CHECK;
                        tileManager.UpdateTile(GetPlayerPiece());
                    }
                    if(GameManager.instance.board.GetBit(9, 9) == GameManager.instance.board.GetPlayer(true)) { //Game is done
                        properties |= MoveNode.MoveProperties.CHECKMATE;
                        boardManager.UpdateBoard(GetPlayerPiece());
                    }
                    cellManager.UpdatePiece(GetPlayerPiece());

                    GameManager.instance.previousTile = coord[0];
                    GameManager.instance.previousCell = coord[1];
                    Update += UpdateHighlight;
                    Update?.Invoke();
                    //add move
                    GameManager.instance.game.moves.GetMove(GameManager.instance.currentMove).AddMove(coord[0], coord[1], GameManager.instance.board.Clone(), properties, GameManager.instance.currentMove);
                    // The new node was attached to the node at currentMove, which is also passed
                    // along, so a branch grows from the viewed position.
                    MovesListManager.UpdateMoves?.Invoke();
                } else {
                    Debug.Log("Invalid Move");
                }
                break;
            // SetPiece applies the board's current editValue to this cell.
            case GameManager.BoardState.BOARD_EDITOR:
                //change the board pieces based on colors
                GameManager.instance.board.SetPiece(coord[0], coord[1]);
                Board.BoardEdit value = GameManager.instance.board.editValue;
                // Holding LeftControl flips WHITE and BLACK for the next click and points the next
                // move at the tile named by the cell index. For example, with WHITE selected and
                // cell 5 clicked, editValue becomes BLACK and currentTile becomes 5, or 9 if tile
                // 5 is full.
                if(Input.GetKey(KeyCode.LeftControl)) {
                    if(value == Board.BoardEdit.WHITE || value == Board.BoardEdit.BLACK) {
                        GameManager.instance.board.editValue = value == Board.BoardEdit.WHITE ? Board.BoardEdit.BLACK : Board.BoardEdit.WHITE;
                        GameManager.instance.board.currentTile = GameManager.instance.board.IsTileFull(coord[1]) ? 9 : coord[1];
                    }
                }
                // The whole board is redrawn through GUIButton instead of this cell alone, since
                // an edit can change tile and board results.
                GUIButton.UpdateBoardEvent();
                break;
        }
    }

    /// <summary>
    /// WHITE maps to the x sprite and BLACK to the o sprite; any other player value gives null,
    /// which clears the cell.
    /// </summary>
    Sprite GetPlayerPiece() {
        switch(GameManager.instance.board.GetPlayer(true)) {
            case Board.Player.WHITE:
                return SpriteManager.instance.x;
            case Board.Player.BLACK:
                return SpriteManager.instance.o;
        }
        return null;
    }

    //Updates the highlight
    void UpdateHighlight() {
        cellHighlightManager.UpdateHighlight(coord[0], coord[1]);
    }

    /// <summary>
    /// Redraws from the stored cell value rather than from the last move, so it also serves after
    /// edits or a move is stepped back.
    /// </summary>
    void UpdatePiece() {
        switch(GameManager.instance.board.GetBit(coord[0], coord[1])) {
            case Board.Player.WHITE:
                cellManager.UpdatePiece(SpriteManager.instance.x);
                break;
            case Board.Player.BLACK:
                cellManager.UpdatePiece(SpriteManager.instance.o);
                break;
            default:
                cellManager.UpdatePiece(null);
                break;
        }
    }
}
