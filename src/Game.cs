/// <summary>
/// Holds one game's record: variant, termination, rating flag, both players, their time controls,
/// and the move tree whose root carries the starting board.
/// </summary>
public class Game
{
    public string variant;
    public string termination;
    public bool isRated;

    public Player whiteP;
    public Player blackP;

    public TimeControl whiteTC;
    public TimeControl blackTC;

    /// <summary>
    /// The root node is the start position, not a move, so tile and cell are -1 beside a fresh
    /// Board.
    /// </summary>
    public MoveNode moves = new()
    {
        board = new Board(),
        cell = -1,
        tile = -1,
    };

    public Game()
    {
        variant = "standard";
        termination = "";
        isRated = false;

        //players
        whiteP = null;
        blackP = null;

        whiteTC = new TimeControl()
        {
            time = -1,
            perMove = 0,
            delay = 0,
            increments = new(),
        };

        blackTC = new TimeControl()
        {
            time = -1,
            perMove = 0,
            delay = 0,
            increments = new(),
        };
    }
}
