using System;
using UnityEngine;

/// <summary>
/// The whole game state is packed into ten base-3 integers. Indices 0 to 8 are tiles, and index 9
/// is the overall board, whose cells hold the tile winners.
/// </summary>
public class Board
{
    /// <summary>
    /// GetValues returns the values in ascending order, so POS[i] is 3^i: cells 0 to 8, then
    /// WON_TILE at index 9.
    /// </summary>
    public readonly PosValue[] POS = (PosValue[])Enum.GetValues(typeof(PosValue));

    /*
     *  0 = empty cell
	 *  1 = tile owned by player 1
	 *  2 = tile owned by player 2
	 *  3 = tile owned by neither (draw)
	 *  
	 *  if a tile is won, the WON_TILE position of that tile holds the winner
	 */
    private int[] board;

    public readonly PosValue[,] WINNING_CONFIGURATIONS = new PosValue[,]
    {
        { PosValue.TOP_LEFT, PosValue.TOP_EDGE, PosValue.TOP_RIGHT },
        { PosValue.TOP_LEFT, PosValue.LEFT_EDGE, PosValue.BOTTOM_LEFT },
        { PosValue.TOP_LEFT, PosValue.CENTER, PosValue.BOTTOM_RIGHT },
        { PosValue.TOP_EDGE, PosValue.CENTER, PosValue.BOTTOM_EDGE },
        { PosValue.TOP_RIGHT, PosValue.CENTER, PosValue.BOTTOM_LEFT },
        { PosValue.TOP_RIGHT, PosValue.RIGHT_EDGE, PosValue.BOTTOM_RIGHT },
        { PosValue.LEFT_EDGE, PosValue.CENTER, PosValue.RIGHT_EDGE },
        { PosValue.BOTTOM_LEFT, PosValue.BOTTOM_EDGE, PosValue.BOTTOM_RIGHT }
    };

    //is this turn a white turn?
    public bool isPlayerWhite;

    //the tile is possible to move out on
    public int currentTile;

    public BoardEdit editValue;

    public enum Player
    {
        NONE = 0,
        WHITE = 1,
        BLACK = 2
    }

    /// <summary>
    /// Each value is a power of three, one base-3 digit per cell. For example, white on TOP_LEFT
    /// (1*1) plus black on CENTER (2*81) gives 163.
    /// </summary>
    public enum PosValue
    {
        TOP_LEFT = 1,
        TOP_EDGE = 3,
        TOP_RIGHT = 9,
        LEFT_EDGE = 27,
        CENTER = 81,
        RIGHT_EDGE = 243,
        BOTTOM_LEFT = 729,
        BOTTOM_EDGE = 2187,
        BOTTOM_RIGHT = 6561,
        /// <summary>
        /// Digit 9 stores the tile result. Even a 3 here (59049) stays well within int.
        /// </summary>
        WON_TILE = 19683
    }

    public enum BoardEdit
    {
        DELETE,
        WHITE,
        BLACK,
        TILE
    }

    public Board()
    {
        board = new int[10]; // 9 tiles + 1 for the overall board
        isPlayerWhite = true;
        // 9 means no forced tile, so the next player may play in any tile.
        currentTile = 9;
        editValue = BoardEdit.DELETE;
    }

    /// <summary>
    /// Board constructor helper
    /// </summary>
    /// <param name="board">array of board to copy</param>
    /// <param name="isPlayerWhite">who's turn it is in the board to copy</param>
    /// <param name="currentTile">the tile played in to copy</param>
    /// <param name="editValue">the edit mode of the board to copy</param>
    public Board(int[] board, bool isPlayerWhite, int currentTile, BoardEdit editValue)
    {
        // The array is cloned so a copy never shares cell state with its source.
        this.board = (int[])board.Clone();
        this.isPlayerWhite = isPlayerWhite;
        this.currentTile = currentTile;
        this.editValue = editValue;
    }

    /*
     * Returns:
     *  true: if the move can be played
     *  false: otherwise
     */
    public bool IsValidMove(int tile, int cell)
    {
        //if tile is owned
        if (IsTileFull(tile))
        {
            return false;
        }

        //if cell is empty
        if (GetBit(tile, cell) != 0)
        {
            return false;
        }

        //if the cell is in the same tile or first move (currentTile 9 indicates first move)
        if (tile != currentTile && currentTile != 9)
        {
            return false;
        }

        //if the board is won
        if (GetBit(9, 9) != 0)
        {
            // A set won digit on tile 9 means the whole game has a result, so no move is accepted.
            return false;
        }

        return true;
    }

    /*
     * Places a piece on the specified tile and cell
     * Updates currentTile and whether or not there are valid moves
     * 
     * Returns:
     *  true if the player placed a piece
     *  false if the move is invalid
     */
    public bool PlacePiece(int tile, int cell)
    {
        //is the move valid
        if (!IsValidMove(tile, cell))
        {
            return false;
        }

        //update board
        board[tile] += (isPlayerWhite ? 1 : 2) * (int)POS[cell];

        //determine if won tile, update won status and update parent tile array value
        _ = WhoWonTile(tile);

        //update isPlayerWhite for next move
        isPlayerWhite = !isPlayerWhite;

        //if the tile is full, the player can go anywhere. if the tile isn't full, they must go there.
        currentTile = IsTileFull(cell) ? 9 : cell;

        // The tile win was recorded before IsTileFull(cell) ran, so a tile just won counts as
        // closed and the next player gets a free choice (9).
        return true;
    }

    /// <summary>
    /// Board-editor edit driven by editValue. Unlike PlacePiece, it checks no move rule and never
    /// changes the turn.
    /// </summary>
    public void SetPiece(int tile, int cell)
    {
        switch (editValue)
        {
            //if they're trying to delete
            case BoardEdit.DELETE:

                //if they're holding shift
                if (Input.GetKey(KeyCode.LeftShift))
                {
                    //reset the entire tile
                    board[tile] = 0;

                    //remove old won piece on the big tile and the won bit
                    board[9] -= (int)GetBit(9, tile) * (int)POS[tile];
                    // Subtracting digit*POS[n] clears digit n. Clearing the won digits lets the
                    // WhoWonTile call below evaluate the position afresh.
                    board[9] -= (int)GetBit(9, 9) * (int)POS[9];
                }

                //if not, reset whatever was previously on the cell
                else
                {
                    //remove the old piece on the cell
                    board[tile] -= (int)GetBit(tile, cell) * (int)POS[cell];

                    //remove the won bit of the tile
                    board[tile] -= (int)GetBit(tile, 9) * (int)POS[9];

                    //remove old won piece on the big tile
                    board[9] -= (int)GetBit(9, tile) * (int)POS[tile];

                    //remove the won bit
                    board[9] -= (int)GetBit(9, 9) * (int)POS[9];
                }
                break;

            //if they're trying to set a white
            case BoardEdit.WHITE:

                //remove the old piece on the cell
                board[tile] -= (int)GetBit(tile, cell) * (int)POS[cell];

                //set the new one
                board[tile] += (int)POS[cell];

                break;

            //if they're trying to set a black
            case BoardEdit.BLACK:

                //remove the old piece on the cell
                board[tile] -= (int)GetBit(tile, cell) * (int)POS[cell];

                //set the new one
                board[tile] += 2 * (int)POS[cell];

                break;

            //if they're trying to set a tile
            case BoardEdit.TILE:

                // Toggles the forced tile: a closed tile, or a second pick of the current one,
                // resets to free choice (9).
                if (IsTileFull(tile))
                {
                    currentTile = 9;
                }

                else if (currentTile == tile)
                {
                    currentTile = 9;
                }

                else
                {
                    currentTile = tile;
                }

                break;
        }

        //whatever the state of the board, see if there's a winner or draw.
        _ = WhoWonTile(tile);
    }

    /*
     * Determines who won a single tile
     * And reflects the change in the overall state of the board
     * 
     * Returns:
     *  0 = no winner
     *  1 = white
     *  2 = black
     *  3 = draw (Shouldn't be possible)
     */
    public int WhoWonTile(int tile)
    {
        //if the tile already has a winner or a draw (the tile is lost)
        if (board[tile] / (int)POS[POS.Length - 1] > 0)
        {
            // Dividing by WON_TILE reads digit 9 alone, since all cell digits together sum to at
            // most 19682.
            return board[tile] / (int)POS[POS.Length - 1];
        }

        //8 total winning configurations
        for (int con = 0; con < WINNING_CONFIGURATIONS.GetLength(0); con++)
        {
            //3 in a line
            int[] line = new int[3];

            for (int pos = 0; pos < WINNING_CONFIGURATIONS.GetLength(1); pos++)
            {
                //collect possible winning line
                line[pos] = board[tile] % (3 * (int)WINNING_CONFIGURATIONS[con, pos]);
                // Reads one base-3 digit. For example, 163 % (3*81) / 81 = 2 for CENTER.
                line[pos] /= (int)WINNING_CONFIGURATIONS[con, pos];

                //if there's no piece here, or if it's not the same as the last position
                if (line[pos] == 0 || (pos > 0 && line[pos] != line[pos - 1]))
                {
                    break;
                }

                //if we have 3 in a line
                else if (pos == 2 && line[pos] == line[0])
                {
                    //update this tile to reflect the fact it's won.
                    board[tile] += (int)POS[POS.Length - 1] * line[0];

                    //update the entire board to reflect that the player won this tile
                    //if we're not winning the entire tile (tile 9), update the entire board tile
                    if (tile != POS.Length - 1)
                    {
                        // Recording the win in board[9] and then checking tile 9 lets one move win
                        // both a tile and the game. Tile 9 itself is excluded, so it never records
                        // into itself.
                        board[POS.Length - 1] += (int)POS[tile] * line[0];

                        //determine who won the big tile
                        _ = WhoWonTile(POS.Length - 1);
                    }

                    //return the winner
                    return line[0];
                }
            }
        }

        // A full tile with no line also returns 0; no draw digit is written here.
        return 0;
    }

    /*
     * Determines if a tile is possible to place a piece in,
     * or filled (to update current and currentTile)
     */

    public bool IsTileFull(int tile)
    {
        //if the tile is lost, skip this part
        if (WhoWonTile(tile) == 0)
        {
            //for every cell in that tile
            for (int i = 0; i < POS.Length - 1; i++)
            {
                //if there's ever an empty cell, it's not full
                if (GetBit(tile, i) == 0)
                {
                    // IsTileFull calls WhoWonTile, so it can write a newly found win into the
                    // board. A won tile counts as full even with empty cells; an unwon tile is
                    // full only when all nine digits are non-zero.
                    return false;
                }
            }
        }

        //otherwise, if there are no cells in the tile
        return true;
    }

    //gets the specific cell's binary value
    public Player GetBit(int tile, int cell)
    {
        // Extracts digit `cell`: % 3^(cell+1) removes the higher digits, and / 3^cell drops the
        // lower ones.
        return (Player)((board[tile] % (3 * (int)POS[cell])) / (int)POS[cell]);
    }

    //gets the current player
    public Player GetPlayer(bool hasPlayerDoneTurn)
    {
        // With true this gives the side that just moved, since PlacePiece flips isPlayerWhite
        // afterward. After white plays, false ^ true gives WHITE.
        return (isPlayerWhite ^ hasPlayerDoneTurn) ? Player.WHITE : Player.BLACK;
    }

    /// <summary>
    /// Compares cell digits, currentTile and turn, but ignores editValue. compare must not be null.
    /// </summary>
    public bool Equals(Board compare)
    {
        //for every part of the board
        for (int i = 0; i < board.Length; i++)
        {
            //if they aren't the same, return false
            if (board[i] != compare.board[i])
            {
                return false;
            }
        }

        //if the current tile isn't the same, return false
        if (currentTile != compare.currentTile)
        {
            return false;
        }

        //if isPlayerWhite isn't the same, return false
        if (isPlayerWhite != compare.isPlayerWhite)
        {
            return false;
        }

        //if they're the same, return true
        return true;
    }

    public Board Clone()
    {
        // The constructor clones the array, so the copy is independent.
        return new Board(board, isPlayerWhite, currentTile, editValue);
    }
}
