/*
 * Checks the rules through Board, MoveNode and a Host: the send rule, won tiles and the end of a
 * game, shift delete in the editor, variations and their promotion in the move tree, printed games
 * and variations read back in both notations, and the message a bad move logs.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

//The rules that the game rests on, through its own classes.
public class RulesTests : Fresh
{
    [Fact]
    public void SendRuleRefusesOtherTilesAndTakenCells()
    {
        Board board = new();
        Assert.True(board.PlacePiece(4, 0));
        // The cell played, 0, sends the next move to tile 0.
        Assert.Equal(0, board.currentTile);
        // This is refused because the move must go to tile 0. Move 911 is then refused because
        // cell (4, 0) is taken, even though tile 4 is now the target.
        Assert.False(board.PlacePiece(4, 1));
        Assert.True(board.PlacePiece(0, 4));
        Assert.False(board.PlacePiece(4, 0));
        // White moves first, and GetBit(tile, cell) reads who holds a cell.
        Assert.Equal(Board.Player.WHITE, board.GetBit(4, 0));
        Assert.Equal(Board.Player.BLACK, board.GetBit(0, 4));
    }

    [Fact]
    public void WonTileFreesTheMoveSentToItAndThreeInALineEndTheGame()
    {
        Board board = new();
        string[] moves = Game.Split(',');
        for (int i = 0; i < moves.Length; i++)
        {
            string[] move = moves[i].Split(' ');
            Assert.True(board.PlacePiece(int.Parse(move[0]), int.Parse(move[1])));

            //X wins tile 0 with a move at cell 3, and O won tile 3
            if (i == 20)
            {
                // A tile's winner is read at (tile, 9) and mirrored on row 9. Cell 3 sends to tile
                // 3, which O has won, so the move is free and currentTile is 9.
                Assert.Equal(Board.Player.WHITE, board.GetBit(0, 9));
                Assert.Equal(Board.Player.BLACK, board.GetBit(9, 3));
                Assert.Equal(9, board.currentTile);
            }
        }
        // (9, 9) holds the game's winner, and once it is set no move is valid.
        Assert.Equal(Board.Player.WHITE, board.GetBit(9, 9));
        Assert.False(board.IsValidMove(1, 0));
    }

    [Fact]
    public void ShiftDeleteClearsTheTileAndItsMarksOnTheBigBoard()
    {
        Board board = new() { editValue = Board.BoardEdit.WHITE };
        // Three in a row in tile 0 win the tile, and the win is marked at (9, 0).
        board.SetPiece(0, 0);
        board.SetPiece(0, 1);
        board.SetPiece(0, 2);
        Assert.Equal(Board.Player.WHITE, board.GetBit(9, 0));

        board.editValue = Board.BoardEdit.DELETE;
        // With shift held, one delete clears the whole tile, including cells other than the one
        // clicked and both of its winner marks.
        Input.heldKeys.Add(KeyCode.LeftShift);
        board.SetPiece(0, 0);
        Input.heldKeys.Clear();
        Assert.Equal(Board.Player.NONE, board.GetBit(0, 1));
        Assert.Equal(Board.Player.NONE, board.GetBit(0, 9));
        Assert.Equal(Board.Player.NONE, board.GetBit(9, 0));

        // The cleared tile can be won again.
        board.editValue = Board.BoardEdit.WHITE;
        board.SetPiece(0, 0);
        board.SetPiece(0, 1);
        board.SetPiece(0, 2);
        Assert.Equal(Board.Player.WHITE, board.GetBit(9, 0));
    }

    [Fact]
    public void MoveTreeFindsVariationsAndMakesThemTheMainLine()
    {
        MoveNode root = new Game().moves;
        Board board = root.board.Clone();
        // AddMove updates this position list in place: {0} becomes {2} after two moves on the main
        // line.
        List<int> position = new() { 0 };
        board.PlacePiece(4, 4);
        MoveNode first = root.AddMove(4, 4, board.Clone(), MoveNode.MoveProperties.FREE_MOVE, position);
        Board before = board.Clone();
        board.PlacePiece(4, 0);
        MoveNode main = first.AddMove(4, 0, board.Clone(), MoveNode.MoveProperties.NONE, position);
        Assert.Equal(new List<int> { 2 }, position);

        // A second move added after first, from first's position, becomes a variation at {1, 0}.
        position = first.GetPosition();
        before.PlacePiece(4, 1);
        MoveNode variation = first.AddMove(4, 1, before, MoveNode.MoveProperties.NONE, position);
        Assert.Equal(new List<int> { 1, 0 }, position);
        Assert.Equal(position, variation.GetPosition());
        Assert.Same(variation, root.GetMove(position));
        Assert.Same(main, root.LastMove());
        Assert.Same(main, first.NextMove());
        Assert.Same(first, variation.PreviousMove());
        Assert.Same(root, variation.FirstMove());

        variation.MakeMoveMainLine();
        Assert.Same(variation, root.LastMove());
        // After promotion, the old main move takes the variation's place.
        Assert.Equal(new List<int> { 1, 0 }, main.GetPosition());
    }

    [Fact]
    public void PrintedGameReadsBackInBothNotations()
    {
        // A Host is needed because printing reads the notation setting, which "set notation 1"
        // changes below.
        Host host = new();
        Play(host, Game);
        MoveNode moves = GameManager.instance.game.moves;
        Assert.Equal(GameMoves, MoveNode.ConvertPGN(moves.PrintAllMoves()).PrintAllMoves());

        host.Command("set notation 1");
        string cardinal = moves.PrintAllMoves();
        // Notation 1 prints directions such as e, ne and se.
        Assert.Equal("1. c:e e 2. ne se", cardinal[..17]);
        Assert.Equal(cardinal, MoveNode.ConvertPGN(cardinal).PrintAllMoves());
    }

    [Fact]
    public void PrintedVariationReadsBack()
    {
        Host host = new();
        host.Command("mode analysis");
        // In analysis mode, going back one move and playing a different one starts a variation.
        Play(host, "4 4,4 0,0 4,back,0 2,2 4");
        string printed = GameManager.instance.game.moves.PrintAllMoves();
        Assert.Equal("1. c:c tl { 2. tr c} 2. c", printed);
        Assert.Equal(printed, MoveNode.ConvertPGN(printed).PrintAllMoves());

        //two spaces in a variation, and in a variation on its own line
        Assert.Equal(printed, MoveNode.ConvertPGN(printed.Replace(" c}", "  c}")).PrintAllMoves());
        Assert.NotNull(MoveNode.ConvertPGN("1. c:c \n\t1... te\n\t1... tr  2. c\n1... tl"));

        //a text that ends with a new line, or with a variation
        Assert.Equal(printed, MoveNode.ConvertPGN(printed + "\n").PrintAllMoves());
        // A variation with no main move after it reads back as the main line.
        Assert.Equal("1. c:c tl 2. tr c", MoveNode.ConvertPGN("1. c:c tl { 2. tr c}").PrintAllMoves());
    }

    [Fact]
    public void BadMoveGivesItsMessageAndNull()
    {
        new Host();
        StringWriter console = new();
        // Debug.Log writes to the console, so swapping the console's output captures the messages.
        System.Console.SetOut(console);
        Assert.Null(MoveNode.ConvertPGN("1. c:c c"));
        Assert.Contains("Invalid Move", console.ToString());
        Assert.Null(MoveNode.ConvertPGN("1. c c"));
        Assert.Contains("ambiguous", console.ToString());
    }
}
