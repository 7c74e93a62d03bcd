using System.Collections.Generic;

public class TimeControl
{
    //time on the clock at the start, -1 for no clock
    public int time;

    //time for each move
    public int perMove;

    //time before the clock starts running on a move
    public int delay;

    //time added to the clock after moves
    public List<int> increments;
}
