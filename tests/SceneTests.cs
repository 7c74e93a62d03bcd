/*
 * Tests drive the game the way a player would: each one builds a Host, feeds it comma-separated
 * commands through Play, and then checks sprites, colours, alpha values and the moves list text.
 * The tests also read the shared AppManager.instance and GameManager.instance. The settings test
 * checks what was saved to settings.txt under persistentDataPath, then calls Reset and builds a
 * new Host to check that the values are read back. The last test checks that a destroyed board
 * keeps its last screen while a second Host plays.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

//Each feature of the game, through the scenes as the example builds them.
public class SceneTests : Fresh
{
    /// <summary>
    /// These full-alpha colours are compared by value against cell, background and board colours;
    /// yellow is what the last played cell shows, both plainly and while the valid cells flash.
    /// </summary>
    static readonly Color white = new(1f, 1f, 1f), black = new(0f, 0f, 0f), yellow = new(1f, 1f, 0f);

    [Fact]
    public void StartShowsAnEmptyBoardWithTheDefaultBackgroundAndBoardSet()
    {
        Host host = new();
        Assert.Equal(4, AppManager.instance.settings.previousMoveColor.ID);
        // Cast enumerates every element of the two-dimensional pieces array, so every square is
        // checked.
        Assert.All(host.pieces.Cast<UnityEngine.UI.Image>(), piece => Assert.Null(piece.sprite));
        // A zero-alpha won-board overlay means no game has been won yet.
        Assert.Equal(0f, host.wonBoard.color.a);
        Assert.Equal(new Color(0.1f, 0.1f, 0.1f), host.background.bgImage.color);
        Assert.Equal("WOODEN board", host.boardSet.texture.name);
        Assert.Equal("", host.movesList.text);
    }

    [Fact]
    public void PlayPlacesPiecesInTurnAndMarksWonTilesAndTheWonGame()
    {
        Host host = new();
        // Only the first of the two moves lands: 0 0 gets no piece and the list holds one move.
        Play(host, "4 5,0 0");
        Assert.Equal("X DEFAULT", host.pieces[4, 5].sprite.name);
        Assert.Null(host.pieces[0, 0].sprite);
        Assert.Equal("1. c:re", host.movesList.text);

        // This continues Game after its first four characters, playing the rest of the stored game
        // on from this position.
        Play(host, Game.Substring(4));
        Assert.Equal("O DEFAULT", host.pieces[5, 5].sprite.name);
        // wonTiles and wonBoard show the sprite of the side that took each tile, and of the side
        // that took the game.
        Assert.Equal("X DEFAULT", host.wonTiles[0].sprite.name);
        Assert.Equal("O DEFAULT", host.wonTiles[3].sprite.name);
        Assert.Equal("X DEFAULT", host.wonBoard.sprite.name);
        Assert.Equal(0.5f, host.wonBoard.color.a);
        Assert.Equal(GameMoves, host.movesList.text);

        //a move at an earlier position is refused
        Play(host, "back,1 0");
        // Stepping back removes the 4 4 piece and the won-board sprite, and the refused move at 1
        // 0 leaves the board and the list unchanged.
        Assert.Null(host.pieces[4, 4].sprite);
        Assert.Null(host.wonBoard.sprite);
        Assert.Null(host.pieces[1, 0].sprite);
        Assert.Equal(GameMoves, host.movesList.text);
    }

    [Fact]
    public void AnalysisPlaysFromTheShownPositionIntoAVariation()
    {
        Host host = new();
        Play(host, "mode analysis,4 4,4 0,back");
        Assert.Null(host.pieces[4, 0].sprite);
        // currentMove is a path of indices: after two moves and one step back it is [1].
        Assert.Equal(new List<int> { 1 }, GameManager.instance.currentMove);

        Play(host, "4 1");
        // Playing from that position branches, so the path grows to [1, 0] and the list text gains
        // a braced part.
        Assert.Equal(new List<int> { 1, 0 }, GameManager.instance.currentMove);
        Assert.Equal("1. c:c { 1... te} 1... tl", host.movesList.text);

        // Back then next follows the first line again: 4 0 is shown, and the branch move 4 1 is
        // not.
        Play(host, "back,next");
        Assert.Equal("O DEFAULT", host.pieces[4, 0].sprite.name);
        Assert.Null(host.pieces[4, 1].sprite);
    }

    [Fact]
    public void EditorSetsDeletesAndChoosesTheTile()
    {
        Host host = new();
        Play(host, "mode editor,edit white,0 0,0 1,0 2,edit black,1 0");
        // Three white pieces at 0 0, 0 1 and 0 2 mark tile 0 as won by X.
        Assert.Equal("X DEFAULT", host.wonTiles[0].sprite.name);
        Assert.Equal("O DEFAULT", host.pieces[1, 0].sprite.name);

        // After these commands, 1 0 and 0 0 are empty and tile 0 is no longer marked won.
        Play(host, "edit delete,1 0,shift 0 1");
        Assert.Null(host.pieces[1, 0].sprite);
        Assert.Null(host.pieces[0, 0].sprite);
        Assert.Null(host.wonTiles[0].sprite);

        // Choosing 5 0 with edit tile sets currentTile to 5 and moves the full-alpha tile
        // highlight from tile 0 to tile 5.
        Play(host, "edit tile,5 0");
        Assert.Equal(5, GameManager.instance.board.currentTile);
        Assert.Equal(0f, host.tiles[0].color.a);
        Assert.Equal(1f, host.tiles[5].color.a);

        //ctrl alternates the colours and sends to the tile as a move would
        Play(host, "edit white,ctrl 2 4,ctrl 4 0");
        Assert.Equal("X DEFAULT", host.pieces[2, 4].sprite.name);
        Assert.Equal("O DEFAULT", host.pieces[4, 0].sprite.name);
        Assert.Equal(0, GameManager.instance.board.currentTile);
    }

    [Fact]
    public void HighlightsFollowTheAppearanceColorsAndFlashing()
    {
        Host host = new();
        Play(host, "4 4");
        Assert.Equal("WOODEN tile highlight", host.tiles[4].sprite.name);
        Assert.Equal(0f, host.tiles[0].color.a);
        Assert.Equal(yellow, host.cells[4, 4].color);

        // Under appearance 1 the tile highlight is hidden; the valid cell 4 0 is plain white with
        // no sprite, and 0 0 stays invisible.
        Play(host, "set appearance 1");
        Assert.Equal(0f, host.tiles[4].color.a);
        Assert.Null(host.cells[4, 0].sprite);
        Assert.Equal(white, host.cells[4, 0].color);
        Assert.Equal(0f, host.cells[0, 0].color.a);

        // Appearance 2 uses the dot sprite, and validcolor 9 turns it black.
        Play(host, "set appearance 2,set validcolor 9");
        Assert.Equal("dot DEFAULT", host.cells[4, 0].sprite.name);
        Assert.Equal(black, host.cells[4, 0].color);

        Play(host, "set appearance 3");
        Assert.Equal(0f, host.cells[4, 0].color.a);

        // With speed 2000 and five frames of 100, cell 4 0 reaches alpha 0.3, checked to three
        // decimals, while the last played cell stays yellow.
        Play(host, "set appearance 1,set speed 2000,set flashing,frame 100,frame 100,frame 100,frame 100,frame 100");
        Assert.Equal(0.3f, host.cells[4, 0].color.a, 3);
        Assert.Equal(yellow, host.cells[4, 4].color);
    }

    [Fact]
    public void SettingsRedrawAndAreSavedAndReadBackAtTheNextStart()
    {
        Host host = new();
        Play(host, "4 4,set pieces 8,set background 7,set board 26,set speed 50");
        Assert.Equal("X BEJOFU", host.pieces[4, 4].sprite.name);
        Assert.Equal("OCEAN_TIDE background", host.background.bgImage.sprite.name);
        Assert.Equal(white, host.background.bgImage.color);
        Assert.Equal("SIMPLE board", host.boardSet.texture.name);
        Assert.Equal(black, host.boardSet.color);
        // The saved JSON is parsed directly, to show the board choice reached the file and not
        // only memory.
        Assert.Equal(26, JsonUtility.FromJson<Settings>(File.ReadAllText(Application.persistentDataPath + "/settings.txt")).board.ID);

        // Reset comes before the new Host, so the values below are the ones read back from the
        // file; the speed set to 50 reads back as 1000.
        Reset();
        host = new Host();
        Settings settings = AppManager.instance.settings;
        Assert.Equal(Settings.Pieces.PieceOptions.BEJOFU, settings.pieces.PieceSet);
        Assert.Equal(7, settings.background.ID);
        Assert.Equal(1000, settings.flashingSpeed.Value);
        Assert.Equal("SIMPLE board", host.boardSet.texture.name);

        Play(host, "set speed 20000,set validcolor -1");
        // A speed of 20000 is held as 10000, and validcolor -1 selects PIECE_COLORS.
        Assert.Equal(10000, settings.flashingSpeed.Value);
        Assert.Equal(Settings.ValidMoveColor.VMCOptions.PIECE_COLORS, settings.validMoveColor.VMColor);
    }

    [Fact]
    public void NotationNamesTheMovesListCardinally()
    {
        Host host = new();
        // Changing notation rewrites the moves already in the list.
        Play(host, "4 4,4 0,set notation 1");
        Assert.Equal("1. c:c nw", host.movesList.text);
    }

    [Fact]
    public void LoadSceneRemembersThePreviousScene()
    {
        Host host = new();
        // Command returns the scene change as "from -> to" text.
        Assert.Equal("scene: Board -> Settings", host.Command("scene Settings"));
        Assert.Equal("Settings", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal("scene: Settings -> Board", host.Command("scene Board"));

        //the board scene of the last visit is destroyed, and nothing played on the new one reaches it
        Play(host, "4 5");
        // This is a snapshot of the first board's screen, taken before its scene parts are
        // destroyed.
        string left = host.Screen();
        foreach (Component part in new Component[] { host.boardSet, host.background, host.movesList, host.back, host.next })
        {
            Object.Destroy(part.gameObject);
        }
        // A second Host plays the rest of the game to a win; the first host's screen must not
        // change.
        Host again = new();
        Play(again, Game.Substring(4) + ",back,next");
        Assert.Equal("X DEFAULT", again.wonBoard.sprite.name);
        Assert.Equal(left, host.Screen());
    }
}
