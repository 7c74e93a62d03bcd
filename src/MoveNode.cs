using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Node of a move tree. nextMoves[0] is the main continuation and later entries are variants. A
/// position list addresses a node: each entry but the last picks a child at the next branching
/// node, and the last counts steps along first children.
/// </summary>
public class MoveNode
{
    [Flags]
    public enum MoveProperties
    {
        NONE = 0,
        FREE_MOVE = 1,
        CHECK = 2,
        CHECKMATE = 4
    }

    private List<MoveNode> nextMoves = new();
    private MoveNode previousMove;

    //tile and cell the move was played in (0 to 8)
    public int tile;
    public int cell;
    public Board board;
    public MoveProperties properties;

    public static int pleaseDontFuckUp;

    /*
     * Return the move at the start of the history line
     */
    public MoveNode FirstMove()
    {
        MoveNode firstMove = this;

        while (firstMove.previousMove != null)
        {
            // Stops at the root, the only node without a previousMove.
            firstMove = firstMove.PreviousMove();
        }

        return firstMove;
    }

    /*
     * If there is a previousMove, returns it
     * Otherwise, returns this node
     */
    public MoveNode PreviousMove()
    {
        // Returning this at the root lets callers step back without null checks.
        return previousMove ?? this;
    }

    /*
     * If there is a next move, returns it
     * Otherwise, returns this node
     */
    public MoveNode NextMove()
    {
        return nextMoves.Count > 0 ? nextMoves[0] : this;
    }

    /*
    * The last tile along the first children path
    */
    public MoveNode LastMove()
    {
        MoveNode lastMove = this;

        while (lastMove.nextMoves.Count > 0)
        {
            lastMove = lastMove.NextMove();
        }

        return lastMove;
    }

    /*
     * get the move at the position (0 is the main line)
     */
    public MoveNode GetMove(List<int> position)
    {
        MoveNode move = FirstMove();

        if (position.Count > 0)
        {
            for (int i = 0; i < position.Count - 1; i++)
            {
                // Single-child nodes are skipped until a branch point, where position[i] selects
                // the child.
                while (move.nextMoves.Count <= 1)
                {
                    if (move.nextMoves.Count == 0)
                    {
                        // Running off the end of a line yields null rather than throwing.
                        return null;
                    }

                    move = move.NextMove();
                }

                move = move.nextMoves[position[i]];
            }

            // {3} is the third move of the main line, and {1, 2} is two steps past the second
            // child at the first branch point.
            for (int i = 0; i < position[position.Count - 1]; i++)
            {
                if (move.nextMoves.Count == 0)
                {
                    return null;
                }
                move = move.NextMove();
            }
        }

        // An empty position returns the root.
        return move;
    }

    /*
     * append 0s until you hit beginning
     * if you hit a node with siblings add the move number before previous
     * increment last move number
     * stop when done (no previous move)
     */
    public List<int> GetPosition()
    {
        // Inverse of GetMove: the count grows only until the first branching parent is met, and
        // each branching parent then prepends the child's index.
        List<int> position = new() { 0 };
        MoveNode currentNode = this;

        while (currentNode.previousMove != null)
        {
            MoveNode temp = currentNode;

            currentNode = currentNode.PreviousMove();
            if (currentNode.nextMoves.Count > 1)
            {
                for (int i = 0; i < currentNode.nextMoves.Count; i++)
                {
                    if (currentNode.nextMoves[i] == temp)
                    {
                        position.Insert(0, i);
                        break;
                    }
                }
            }

            else if (position.Count == 1)
            {
                position[0] = position[0] + 1;
            }
        }

        return position;
    }

    /*
     * Add a move to the index
     * If there are already moves:
     *  If the move is already there, return it
     *  Otherwise add your move as the last (variant) move
     */
    public MoveNode AddMove(int tile, int cell, Board board, MoveProperties properties)
    {
        for (int i = 0; i < nextMoves.Count; i++)
        {
            // Board is compared by reference here, while the position overload uses Board.Equals.
            if (nextMoves[i].cell == cell && nextMoves[i].tile == tile && nextMoves[i].board == board)
            {
                return nextMoves[i];
            }
        }

        MoveNode newMove = new()
        {
            tile = tile,
            cell = cell,
            board = board,
            properties = properties,
            previousMove = this
        };
        nextMoves.Add(newMove);
        return newMove;
    }

    /// <summary>
    /// Also updates position in place so that it addresses the returned node. GetMove(position)
    /// must not return null.
    /// </summary>
    public MoveNode AddMove(int tile, int cell, Board board, MoveProperties properties, List<int> position)
    {
        MoveNode move = GetMove(position);

        if (move.nextMoves.Count == 1)
        {
            if (move.nextMoves[0].cell == cell && move.nextMoves[0].tile == tile && move.nextMoves[0].board.Equals(board))
            {
                // Matching the only child just advances one step along the line.
                position[position.Count - 1]++;
                return move.NextMove();
            }
        }

        else
        {
            for (int i = 0; i < move.nextMoves.Count; i++)
            {
                if (move.nextMoves[i].cell == cell && move.nextMoves[i].tile == tile && move.nextMoves[i].board.Equals(board))
                {
                    // Reusing one of several children sets the last entry to its index and appends
                    // a fresh 0 count.
                    position[position.Count - 1] = i;
                    position.Add(0);
                    return move.nextMoves[i];
                }
            }
        }

        MoveNode newMove = new()
        {
            tile = tile,
            cell = cell,
            board = board,
            properties = properties,
            previousMove = move
        };

        if (position.Count > 0)
        {
            if (move.nextMoves.Count == 0)
            {
                position[position.Count - 1]++;
            }
            else
            {
                // This is read before the Add below, so it equals the new child's index.
                position[position.Count - 1] = move.nextMoves.Count;
                position.Add(0);
            }
        }

        else
        {
            // An empty position addressed the root, and it becomes {1}.
            position.Add(1);
        }

        move.nextMoves.Add(newMove);
        return newMove;
    }

    /*
     * Makes the entire line from this node to the top the main line
     * With linked moves to give users alternative moves
     */
    public void MakeMoveMainLine()
    {
        MoveNode currentNode = this;

        //basically all this is doing is swapping the main line with every movenode from the variant to the root node
        while (currentNode.previousMove != null)
        {
            // Only branching parents need a swap. Afterward this node is their first child, so the
            // path to it becomes the main line.
            if (currentNode.previousMove.nextMoves.Count > 1)
            {
                int thisIndex = currentNode.previousMove.nextMoves.FindIndex(p => p == currentNode);
                // The former main child takes the vacated index, so no variant is lost.
                currentNode.previousMove.nextMoves[thisIndex] = currentNode.previousMove.nextMoves[0];
                currentNode.previousMove.nextMoves[0] = currentNode;
            }

            currentNode = currentNode.PreviousMove();
        }
    }

    public static string NumToNotation(int num)
    {
        // Indices 0 to 8 run row by row from the top left. Anything else, or an unknown notation
        // option, yields "".
        return AppManager.instance.settings.notation.NotationOption switch
        {
            Settings.Notation.NotationOptions.RELATIVE => num switch
            {
                0 => "tl",
                1 => "te",
                2 => "tr",
                3 => "le",
                4 => "c",
                5 => "re",
                6 => "bl",
                7 => "be",
                8 => "br",
                _ => "",
            },

            Settings.Notation.NotationOptions.CARDINAL => num switch
            {
                0 => "nw",
                1 => "n",
                2 => "ne",
                3 => "w",
                4 => "c",
                5 => "e",
                6 => "sw",
                7 => "s",
                8 => "se",
                _ => "",
            },

            _ => "",
        };
    }

    /*
     * eg. tl
     */
    public string PrintMove()
    {
        string move = "";

        //if this is a free move, add the tile to the start
        if (properties.HasFlag(MoveProperties.FREE_MOVE))
        {
            // A free move names the tile first, e.g. tile 4 cell 0 in relative notation prints
            // "c:tl".
            move += NumToNotation(tile) + ":";
        }

        move += NumToNotation(cell);

        //add check or checkmate symbol to the end
        if (properties.HasFlag(MoveProperties.CHECK) && !properties.HasFlag(MoveProperties.CHECKMATE))
        {
            // CHECKMATE takes precedence, so with both flags only "#" is appended.
            move += "+";
        }
        else if (properties.HasFlag(MoveProperties.CHECKMATE))
        {
            move += "#";
        }

        return move;
    }

    /*
     * Prints the move tree in UCN
     * eg. 1. tl tl { 1 ... bl tr } tr te
     * Main line is right
     * variant lines to the left
     */
    public string PrintAllMoves()
    {
        string moves = "";

        // The root holds no move, so printing starts at its children, and several root children go
        // on separate lines.
        for (int i = 0; i < FirstMove().nextMoves.Count; i++)
        {
            if (i != 0)
            {
                moves += "\n";
            }
            pleaseDontFuckUp = 0;
            // Ply 2 makes the first move print as "1.". Even plies open a new move number, and odd
            // plies are the second half of it.
            moves += PrintAllMoves(FirstMove().nextMoves[i], 0, 2);
        }

        return moves;
    }

    /*
     * Helper function for printing all moves
     */
    public static string PrintAllMoves(MoveNode currentNode, int indent, int ply)
    {
        string moves = "";

        for (int i = 0; i < indent; i++)
        {
            moves += "\t";
        }

        if (ply % 2 == 1)
        {
            // A line that starts on an odd ply gets "n... " so its numbering stays readable.
            moves += (ply / 2) + "... ";
        }

        while (true)
        {
            if (ply % 2 == 0)
            {
                moves += (ply / 2) + ". ";
            }

            switch (currentNode.nextMoves.Count)
            {
                //no variants for printing
                case 0:
                    moves += currentNode.PrintMove();
                    return moves;

                //no variant, just go down the one line
                case 1:
                    moves += currentNode.PrintMove() + " ";
                    currentNode = currentNode.NextMove();
                    ply++;
                    continue;

                //has variants and is not at the end of the line
                case 2:
                    moves += currentNode.PrintMove() + " ";
                    // Exactly one variant is printed inline in braces, then the main line
                    // continues.
                    moves += "{ " + PrintAllMoves(currentNode.nextMoves[1], 0, ply + 1);
                    moves += "} ";
                    moves += PrintAllMoves(currentNode.nextMoves[0], 0, ply + 1);
                    return moves;

                //has several variants and is not at the end of the line
                default:
                    moves += currentNode.PrintMove() + " ";
                    for (int i = 1; i < currentNode.nextMoves.Count; i++)
                    {
                        // With two or more variants, each goes on its own line one tab deeper,
                        // then the main line follows at the current indent. ConvertPGNLine reads
                        // these tabs back.
                        moves += "\n" + PrintAllMoves(currentNode.nextMoves[i], indent + 1, ply + 1);
                    }
                    moves += "\n" + PrintAllMoves(currentNode.nextMoves[0], indent, ply + 1);
                    return moves;
            }

        }
    }

    /*
     * Takes in PGN String and returns MoveTree
     */
    public static MoveNode ConvertPGN(string pgn)
    {
        //symbols are separated from the surrounding move strings
        for (int i = 1; i < pgn.Length; i++)
        {
            // Inserting at i shifts the current character to i+1, and continue then lands on it
            // again with a space before it, so it is never padded twice. Starting at 1 keeps pgn[i
            // - 1] in range.
            switch (pgn[i])
            {
                //if the character is \n or \r or * or {, put a space before it
                case '\n':
                case '\r':
                case '*':
                // Newlines get a space before them, so after splitting each new line starts a
                // token with "\n" plus its tabs. ConvertPGNLine uses this to detect variant lines.
                case '{':

                    if (pgn[i - 1] != ' ')
                    {
                        pgn = pgn.Insert(i, " ");
                    }

                    continue;

                //if the character is } after a move, put a space before it too
                case '}' when pgn[i - 1] != ' ':
                    // This guarded case must stay ahead of the plain '}' below, and the next pass
                    // then adds the space after it.
                    pgn = pgn.Insert(i, " ");
                    continue;

                //if the character is # or + or . or }, put a space after it
                case '#':
                case '+':
                case '.':
                case '}':

                    if (i + 1 < pgn.Length && pgn[i + 1] != ' ')
                    {
                        pgn = pgn.Insert(i + 1, " ");
                    }

                    continue;
            }
        }

        //split by spaces
        string[] moveLine = pgn.Split(' ');

        //create a move node for the root if it's the main line of the game
        MoveNode node = new()
        {
            tile = -1,
            cell = -1,
            board = new Board(),
            previousMove = null
        };

        //parse the main line of the game and all subsequent variants
        try
        {
            // Move numbers, dots, '*' and brace tokens are not square names, so they are skipped.
            // The empty tokens left by consecutive spaces are skipped too.
            ConvertPGNLine(moveLine, node);
        }

        catch (PGNInputError p)
        {
            Debug.Log(p.Message);
            // Only PGNInputError becomes null; other exceptions from malformed input propagate.
            return null;
        }

        return node;
    }

    /// <summary>
    /// Parses tokens as moves starting from initialMove. Braces and indented new lines start
    /// recursive parses from the node reached so far, so variants hang off the same parent.
    /// </summary>
    public static void ConvertPGNLine(string[] moves, MoveNode initialMove)
    {
        //for each move
        MoveNode temp = initialMove;
        for (int i = 0; i < moves.Length; i++)
        {
            if (!string.IsNullOrEmpty(moves[i]))
            {
                //if there is a comment
                if (moves[i][..1] == "{")
                {
                    //number of open curly brackets
                    int open = 1;
                    List<string> variant = new();

                    int j = i + 1;
                    while (open > 0)
                    {
                        //if the closing bracket is missing
                        if (j >= moves.Length)
                        {
                            try
                            {
                                // The message reads moves[i + 1]; when no token follows, that
                                // throws and the second message is used instead.
                                throw new PGNInputError(i + " Expecting '}' after " + moves[i] + moves[i + 1]);
                            }
                            catch (IndexOutOfRangeException)
                            {
                                throw new PGNInputError(i + " Expected a move after " + moves[i]);
                            }
                        }

                        //if it's an open curly bracket
                        if (moves[j].StartsWith('{'))
                        {
                            open++;
                        }
                        //if it's a closed curly bracket
                        else if (moves[j].EndsWith('}'))
                        {
                            open--;
                        }

                        //add move variant
                        variant.Add(moves[j]);

                        // i advances with j, so after the loop it points at the closing token.
                        i++;
                        j++;
                    }

                    //run the variants
                    try
                    {
                        //run the main line
                        string[] mainLine = new string[moves.Length - i];
                        // The array is one slot longer than what is copied, and the trailing null
                        // is skipped like an empty token.
                        Array.Copy(moves, i + 1, mainLine, 0, moves.Length - i - 1);
                        // The rest of the line is parsed before the braced variant, so it becomes
                        // nextMoves[0] and the variant becomes a later child.
                        ConvertPGNLine(mainLine, temp);

                        //run the variants
                        mainLine = variant.ToArray();
                        ConvertPGNLine(mainLine, temp);

                        // Everything after the brace was handled by the recursive calls, so this
                        // line stops here.
                        break;
                    }
                    catch (PGNInputError p)
                    {
                        Debug.Log(p);
                        throw p;
                    }
                }

                //if there is a new line with a move variant
                else if (moves[i][..1] == "\n")
                {
                    //number of tabs to not count
                    //also this is the number of tabs this variant is supposed to be
                    int newIndent = 0;
                    List<string> variant = new();

                    //count the tabs at the start of this line
                    string temp1 = moves[i][1..];
                    for (int k = 0; k < temp1.Length; k++)
                    {
                        if (temp1[k] == '\t')
                        {
                            newIndent++;
                        }
                        else
                        {
                            // The variant starts with this token's text after the newline and
                            // tabs.
                            variant.Add(moves[i][(newIndent + 1)..]);
                            break;
                        }
                    }

                    //if this line is an indented variant
                    if (newIndent != 0)
                    {
                        bool done = false;
                        int j = i + 1;
                        while (!done)
                        {
                            //if the variant never ends
                            if (j >= moves.Length)
                            {
                                try
                                {
                                    throw new PGNInputError(i + " Expecting a new line with " + newIndent + " tabs after " + moves[i + 1]);
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    throw new PGNInputError(i + " Expected a move after " + moves[i]);
                                }
                            }

                            int indent = 0;
                            //if there's moves to add to the variant
                            if (moves[j].StartsWith('\n'))
                            {
                                temp1 = moves[j][1..];
                                for (int k = 0; k < temp1.Length; k++)
                                {
                                    if (temp1[k] != '\t')
                                    {
                                        break;
                                    }

                                    indent++;
                                }

                                //if the indent is equal to the variants or one tab less than the variant for main line continuation
                                if (indent == newIndent)
                                {
                                    //first part is done
                                    try
                                    {
                                        // A new line at the same indent closes the current variant
                                        // and opens a sibling from the same node.
                                        ConvertPGNLine(variant.ToArray(), temp);
                                        variant = new List<string>
                                        {
                                            moves[j][(newIndent + 1)..]
                                        };

                                        i = j;
                                    }

                                    catch (PGNInputError p)
                                    {
                                        Debug.Log(p);
                                        throw p;
                                    }
                                }

                                //if we have gone back to the next new line
                                else if (indent == newIndent - 1)
                                {
                                    //first part is done
                                    try
                                    {
                                        string[] tempMoves = variant.ToArray();
                                        ConvertPGNLine(tempMoves, temp);
                                        i = j;
                                        tempMoves = new string[moves.Length - 1];
                                        // Copies from the dedented line to the end, and the extra
                                        // slots stay null and are skipped. The next line strips
                                        // that line's newline and tabs.
                                        Array.Copy(moves, i, tempMoves, 0, moves.Length - i);
                                        tempMoves[0] = tempMoves[0][(newIndent + 1)..];
                                        ConvertPGNLine(tempMoves, temp);

                                        //swap the "main line" of the move tree with this variant, which now contains the rest of the game. This gives the user options for the next move in their branch
                                        //makes the variant branch the top option and the game continuation, now contained in another position node, the second option
                                        MoveNode swapMove = temp.nextMoves[0];
                                        // After the swap, the last child added (parsed from the
                                        // dedented continuation) is at index 0, and the former
                                        // first child takes the last slot.
                                        temp.nextMoves[0] = temp.nextMoves[temp.nextMoves.Count - 1];
                                        temp.nextMoves[temp.nextMoves.Count - 1] = swapMove;
                                    }
                                    catch (PGNInputError p)
                                    {
                                        throw p;
                                    }
                                    // The continuation was parsed recursively, so this line is
                                    // finished.
                                    return;
                                }

                                //if the indent isn't correct
                                else if (indent < newIndent - 1)
                                {
                                    throw new PGNInputError($"{i} Negative difference of tabs between variant and main line.  Expecting at least {newIndent + 1} tabs on new lines");
                                }

                                else
                                {
                                    Debug.Log(moves[j]);
                                    // Deeper lines stay in the variant with their newline and tabs
                                    // removed.
                                    variant.Add(moves[j][(indent + 1)..]);
                                }
                            }

                            else
                            {
                                variant.Add(moves[j]);
                            }

                            j++;
                        }
                    }
                }

                //if it's a move found in the tile tree
                string[] movePosition = moves[i].Split(':');

                //ignore check and checkmate symbols
                string tempMove = movePosition[movePosition.Length - 1];
                if (tempMove[(tempMove.Length - 1)..] == "#" || tempMove[(tempMove.Length - 1)..] == "+")
                {
                    tempMove = tempMove[..(tempMove.Length - 1)];
                }

                // Tokens whose final part is not a square name are ignored.
                if (NotationToNum(tempMove) != -1)
                {
                    if (movePosition.Length == 2)
                    {
                        //free move special properties
                        MoveProperties properties = MoveProperties.NONE;

                        int tile;
                        int cell;

                        //find tile that the move is in
                        tile = NotationToNum(movePosition[0]);
                        if (temp.board.currentTile == 9)
                        {
                            // With a free choice the tile must be written out, and the move is
                            // flagged so PrintMove writes it again.
                            properties |= MoveProperties.FREE_MOVE;
                        }
                        else if (temp.board.currentTile != NotationToNum(movePosition[0]))
                        {
                            // When a tile is forced, any tile written must match it.
                            throw new PGNInputError(i + " Tile specified does not match the current tile on the position after the previous move " + moves[i]);
                        }

                        //find cell that the move targets
                        if (movePosition[1][(movePosition[1].Length - 1)..] == "#" || movePosition[1][(movePosition[1].Length - 1)..] == "+")
                        {
                            cell = NotationToNum(movePosition[1][..(movePosition[1].Length - 1)]);
                        }
                        else
                        {
                            cell = NotationToNum(movePosition[1]);
                        }

                        // The move is tried on a clone, so a rejected move leaves temp.board
                        // untouched and each node keeps its own board.
                        Board placeMove = temp.board.Clone();

                        //execute move in a seperate place, handles some bugs
                        if (!placeMove.PlacePiece(tile, cell))
                        {
                            throw new PGNInputError(i + " Invalid Move: Either tile is won or cell is occupied " + moves[i]);
                        }

                        //determine if they are in checkmate
                        else if (movePosition[1][(movePosition[1].Length - 1)..] == "#" && placeMove.GetBit(9, 9) == placeMove.GetPlayer(true))
                        {
                            // "#" is accepted only when the mover now holds tile 9's won digit.
                            // Checkmate is tested before check, so a game-winning move needs "#"
                            // even if it also wins its tile.
                            properties |= MoveProperties.CHECK | MoveProperties.CHECKMATE;

                            //clean up useless moves
                            movePosition[1] = movePosition[1][..(movePosition[1].Length - 1)];
                        }

                        //determine if they are wrongly in checkmate
                        else if (movePosition[1][(movePosition[1].Length - 1)..] == "#" || placeMove.GetBit(9, 9) == placeMove.GetPlayer(true))
                        {
                            // A "#" without that win, or the win without "#", is rejected.
                            throw new PGNInputError(i + " Invalid Move: Contradictory Checkmate information " + moves[i]);
                        }

                        //determine if they are in check
                        else if (movePosition[1][(movePosition[1].Length - 1)..] == "+" && placeMove.GetBit(tile, 9) == placeMove.GetPlayer(true))
                        {
                            // "+" must match exactly a move that wins the tile it was played in.
                            properties |= MoveProperties.CHECK;

                            //clean up useless moves
                            movePosition[1] = movePosition[1][..(movePosition[1].Length - 1)];
                        }

                        //determine if they are wrongly in check
                        else if (movePosition[1][(movePosition[1].Length - 1)..] == "+" || placeMove.GetBit(tile, 9) == placeMove.GetPlayer(true))
                        {
                            throw new PGNInputError(i + " Invalid Move: Contradictory Check information " + moves[i]);
                        }

                        if (cell == -1)
                        {
                            throw new PGNInputError(i + " Incorrectly formatted " + moves[i]);
                        }

                        //move the new branch
                        temp = temp.AddMove(tile, cell, placeMove, properties);
                    }

                    //if the tile isn't specified
                    else
                    {
                        //free move special properties
                        MoveProperties properties = MoveProperties.NONE;

                        int tile;
                        int cell;

                        //find tile that the move is in
                        tile = temp.board.currentTile;
                        // Without a written tile the forced tile is used, and a free choice makes
                        // the move ambiguous.
                        if (tile == 9)
                        {
                            throw new PGNInputError(i + " Invalid Move: tile of piece is ambiguous " + moves[i]);
                        }

                        //find cell that the move targets
                        if (movePosition[0][(movePosition[0].Length - 1)..] == "#" || movePosition[0][(movePosition[0].Length - 1)..] == "+")
                        {
                            cell = NotationToNum(movePosition[0][..(movePosition[0].Length - 1)]);
                        }
                        else
                        {
                            cell = NotationToNum(movePosition[0]);
                        }

                        Board placeMove = temp.board.Clone();

                        //execute move in a seperate place, handles some bugs
                        if (!placeMove.PlacePiece(tile, cell))
                        {
                            throw new PGNInputError(i + " Invalid Move: Either tile is won or cell is occupied " + moves[i]);
                        }

                        //determine if they are in checkmate
                        else if (movePosition[0][(movePosition[0].Length - 1)..] == "#" && placeMove.GetBit(9, 9) == placeMove.GetPlayer(true))
                        {
                            properties |= MoveProperties.CHECK | MoveProperties.CHECKMATE;

                            //clean up useless moves
                            movePosition[0] = movePosition[0][..(movePosition[0].Length - 1)];
                        }

                        //determine if they are wrongly in checkmate
                        else if (movePosition[0][(movePosition[0].Length - 1)..] == "#" || placeMove.GetBit(9, 9) == placeMove.GetPlayer(true))
                        {
                            throw new PGNInputError(i + " Invalid Move: Contradictory Checkmate information " + moves[i]);
                        }

                        //determine if they are in check
                        else if (movePosition[0][(movePosition[0].Length - 1)..] == "+" && placeMove.GetBit(tile, 9) == placeMove.GetPlayer(true))
                        {
                            properties |= MoveProperties.CHECK;

                            //clean up useless moves
                            movePosition[0] = movePosition[0][..(movePosition[0].Length - 1)];
                        }

                        //determine if they are wrongly in check
                        else if (movePosition[0][(movePosition[0].Length - 1)..] == "+" || placeMove.GetBit(tile, 9) == placeMove.GetPlayer(true))
                        {
                            throw new PGNInputError(i + " Invalid Move: Contradictory Check information " + moves[i]);
                        }

                        //move the new branch
                        temp = temp.AddMove(tile, cell, placeMove, properties);
                    }
                }
            }
        }
    }

    /*
     * XX:XX
     * 
     * First integer is tile located in the move.  If the cell is a free move, it will display.
     * The tile will only contain the direction of the tile that user entered
     * eg.  you wouldn't know from the side whether the player entered "tl" or "0"
     * 
     * Second integer is the cell located in the move.
     */
    public static int NotationToNum(string notation)
    {
        // Both notations are accepted whatever the display setting, and unknown text gives -1.
        return notation switch
        {
            "nw" or "tl" => 0,
            "n" or "te" => 1,
            "ne" or "tr" => 2,
            "le" or "w" => 3,
            "c" => 4,
            "e" or "re" => 5,
            "sw" or "bl" => 6,
            "s" or "be" => 7,
            "se" or "br" => 8,
            _ => -1,
        };
    }

    /*
     * Used in PGN (pretty much) to get the path to traverse the move tree
     */
    public void DebugPosition(List<int> position)
    {
        // Logs the entries separated by spaces, e.g. {1, 2} logs "1 2 ".
        string test = "";
        foreach (int i in position)
        {
            test += i + " ";
        }
        Debug.Log(test);
    }
}
