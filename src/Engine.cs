using System.Collections.Generic;

/// <summary>
/// Base for analysis engines. A subclass owns its search state and fills evaluation, bestMoves and
/// engineLines.
/// </summary>
public abstract class Engine
{
    //a user displayed engine name
    public readonly string name;

    //positive for white, negative for black
    public int evaluation;

    //best moves for the selected engine line
    public List<Move> bestMoves;

    //lines the engine has considered in its search
    public List<List<Move>> engineLines;

    /*
     * the engine receives the current position and the history of positions
     */
    public abstract void ReceiveBoard(Board board);

    /*
     * the engine can make a move indepenent of the position (for the user to try moves out on the current line)
     */
    public abstract void MakeMove(Engine.Move move);

    /*
     * the engine can unmake a move indepenent of the position (for the user to try moves out on the current line)
     */
    public abstract void UnmakeMove(Engine.Move move);

    /*
     * the engine can generate the best moves
     */
    public abstract List<Move> GenerateMoves();

    /*
     * the engine can return an evaluation
     */
    public abstract int Evaluate();

    /*
     * the engine can "Play" a move on it's search
     */
    public abstract int Search(int depth, int alpha, int beta);

    /// <summary>
    /// tile and cell use Board's 0 to 8 indexing, where 9 is reserved for the overall board and for
    /// free choice.
    /// </summary>
    public struct Move
    {
        //0 to 8, tile the move is played in
        private int tile;

        //0 to 8, cell the move is played in
        private int cell;
    }
}
