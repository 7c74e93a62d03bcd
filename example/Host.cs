//Does Unity's part for the game, with no game logic of its own: builds the scenes as the editor
//would have saved them, sends Awake, Start and Update, passes clicks and keys on, and reads
//what the screen would show from the components.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class Host
{
    /// <summary>
    /// Named colors that Options looks up by the name of each enum entry. A name that is not here
    /// gets no color from it.
    /// </summary>
    static readonly Dictionary<string, Color> colors = new()
    {
        ["WHITE"] = new Color(1f, 1f, 1f),
        ["BLACK"] = new Color(0f, 0f, 0f),
        ["RED"] = new Color(1f, 0f, 0f),
        ["GREEN"] = new Color(0f, 1f, 0f),
        ["BLUE"] = new Color(0f, 0f, 1f),
        ["YELLOW"] = new Color(1f, 1f, 0f),
        ["CYAN"] = new Color(0f, 1f, 1f),
        ["PURPLE"] = new Color(0.5f, 0f, 0.5f),
        ["PINK"] = new Color(1f, 0.75f, 0.8f),
        ["DARK"] = new Color(0.1f, 0.1f, 0.1f),
        ["LIGHT"] = new Color(0.9f, 0.9f, 0.9f),
    };

    /// <summary>
    /// Top-level objects in creation order. Send walks them, and the constructor uses the count to
    /// reach only the board scene's roots.
    /// </summary>
    readonly List<GameObject> roots = new();
    /// <summary>
    /// Indexed [tile, cell], both 0 to 8, so tile t's cells are [t, 0] to [t, 8].
    /// </summary>
    public readonly BoardButton[,] buttons = new BoardButton[9, 9];
    public readonly Image[,] cells = new Image[9, 9];
    public readonly Image[,] pieces = new Image[9, 9];
    public readonly Image[] tiles = new Image[9];
    public readonly Image[] wonTiles = new Image[9];
    public readonly Image wonBoard;
    public readonly RawImage boardSet;
    public readonly BackgroundManager background;
    public readonly Text movesList;
    public readonly GUIButton back, next;

    /// <summary>
    /// Builds the managers, then sends them Awake and Start before the board scene exists. The
    /// board scene's roots get their own Awake and Start, so manager Awake does not run twice;
    /// SpriteManager's would subscribe to Settings.Update a second time.
    /// </summary>
    public Host()
    {
        //the scene of the persistent managers comes first
        UnityEngine.SceneManagement.SceneManager.LoadScene("Board");
        GameObject managers = Root("Managers");
        // Given before Awake, as the editor would have assigned it in the inspector.
        managers.AddComponent<AppManager>().options = Options();
        managers.AddComponent<GameManager>();
        //Unity restores a serialized string that was left unset as empty
        managers.AddComponent<SceneManager>().currentScene = "";
        managers.AddComponent<SpriteManager>();
        Send("Awake");
        Send("Start");

        //then the board scene
        int first = roots.Count;
        GameObject board = Root("Board");
        boardSet = board.AddComponent<RawImage>();
        board.AddComponent<BoardSetManager>();
        // The WonBoard child carries both BoardManager and the image that Screen reads.
        wonBoard = Overlay(Child(board, "WonBoard"));
        wonBoard.gameObject.AddComponent<BoardManager>();
        for (int t = 0; t < 9; t++)
        {
            GameObject tile = Child(board, "Tile " + t);
            // The tile index is set before Awake, and the tile's Image is added next. Awake is
            // sent only at the end, so GetComponent<Image> in Awake finds it.
            tile.AddComponent<TileHighlightManager>().tile = t;
            tiles[t] = Overlay(tile);
            GameObject wonTile = Child(tile, "WonTile");
            wonTile.AddComponent<TileManager>().tile = t;
            wonTiles[t] = Overlay(wonTile);
            GameObject cellsObject = Child(tile, "Cells");
            for (int c = 0; c < 9; c++)
            {
                GameObject cell = Child(cellsObject, "Cell " + c);
                buttons[t, c] = cell.AddComponent<BoardButton>();
                // The pair {t, c} tells the button which cell it is.
                buttons[t, c].coord = new[] { t, c };
                cell.AddComponent<CellHighlightManager>();
                // This is the image that CellHighlightManager's Awake picks up with GetComponent.
                // The piece is drawn on its own child.
                cells[t, c] = Overlay(cell);
                GameObject piece = Child(cell, "Piece");
                piece.AddComponent<CellManager>();
                pieces[t, c] = Overlay(piece);
            }
        }

        GameObject backgroundObject = Root("Background");
        background = backgroundObject.AddComponent<BackgroundManager>();
        // The image and the video player are handed to the manager directly, not looked up.
        background.bgImage = backgroundObject.AddComponent<Image>();
        background.bgVideo = backgroundObject.AddComponent<VideoPlayer>();
        GameObject movesListObject = Root("MovesList");
        movesList = movesListObject.AddComponent<Text>();
        movesListObject.AddComponent<MovesListManager>();
        back = Root("Back").AddComponent<GUIButton>();
        next = Root("Next").AddComponent<GUIButton>();
        Send("Awake", first);
        Send("Start", first);
    }

    /// <summary>
    /// Only objects made here are in roots. Children are reached through their parent's
    /// BroadcastMessage.
    /// </summary>
    GameObject Root(string name)
    {
        GameObject root = new(name);
        roots.Add(root);
        return root;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    //an image that shows nothing until the game draws on it
    static Image Overlay(GameObject gameObject)
    {
        Image image = gameObject.AddComponent<Image>();
        // With alpha 0, Shows reports the image hidden until a manager gives it a visible color.
        image.color = new Color(1f, 1f, 1f, 0f);
        return image;
    }

    /// <summary>
    /// BroadcastMessage reaches each root and everything under it. Skipping the first roots leaves
    /// out objects that already had the message.
    /// </summary>
    void Send(string message, int first = 0)
    {
        foreach (GameObject root in roots.Skip(first).ToList())
        {
            root.BroadcastMessage(message);
        }
    }

    //the options asset: one option per entry of each settings enum, with blank art named after it
    static AvailableOptions Options()
    {
        AvailableOptions options = ScriptableObject.CreateInstance<AvailableOptions>();
        // One option per BoardOptions name. Only SIMPLE matches text color.
        options.boardOptions = Make<BoardOption, Settings.Board.BoardOptions>((option, name) =>
        {
            option.board = Blank(name + " board");
            option.tileHighlight = Blank(name + " tile highlight");
            option.matchTextColor = name == "SIMPLE";
        });
        options.piecesOptions = Make<PiecesOption, Settings.Pieces.PieceOptions>((option, name) =>
        {
            option.x = Blank("X " + name);
            option.o = Blank("O " + name);
            option.white = colors["WHITE"];
            option.black = colors["BLACK"];
            option.cellHighlight = Blank("dot " + name);
        });
        options.backgroundOptions = Make<BackgroundOption, Settings.Background.BGOptions>((option, name) =>
        {
            //a background without a color of its name has a picture
            option.bgSprite = colors.TryGetValue(name, out option.bgColor) ? null : Blank(name + " background");
            // White text for DARK and SPACE, black for every other background.
            option.textColor = colors[name == "DARK" || name == "SPACE" ? "WHITE" : "BLACK"];
        });
        // Names missing from colors leave the color at its default. PIECE_COLORS is one of them,
        // and ValidMoveColor replaces that color with the pieces' colors.
        options.validMoveColorOptions = Make<ColorOption, Settings.ValidMoveColor.VMCOptions>((option, name) => colors.TryGetValue(name, out option.color));
        options.previousMoveColorOptions = Make<ColorOption, Settings.PreviousMoveColor.PMCOptions>((option, name) => colors.TryGetValue(name, out option.color));
        return options;
    }

    /// <summary>
    /// One instance per enum name, in Enum.GetNames order. The settings' IDs index these lists, so
    /// ID i picks the i-th name.
    /// </summary>
    static List<T> Make<T, TEnum>(Action<T, string> fill) where T : ScriptableObject, new() where TEnum : Enum
    {
        return Enum.GetNames(typeof(TEnum)).Select(name =>
        {
            T option = ScriptableObject.CreateInstance<T>();
            option.name = name;
            fill(option, name);
            return option;
        }).ToList();
    }

    static Sprite Blank(string name)
    {
        // The texture and the sprite both carry the name. Screen reads it back: the texture's name
        // for the board set, and the sprite's first letter for a piece.
        Sprite sprite = Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
        sprite.name = name;
        return sprite;
    }

    //one frame of that many milliseconds
    public void Frame(float milliseconds)
    {
        // Unity gives deltaTime in seconds. For example, 16 ms becomes 0.016.
        Time.deltaTime = milliseconds / 1000f;
        Send("Update");
    }

    //a click on a cell, with keys held down
    public void Click(int tile, int cell, params KeyCode[] keys)
    {
        // The keys are held only while the button is pushed. Clear empties every held key
        // afterwards, not just these.
        Input.heldKeys.UnionWith(keys);
        buttons[tile, cell].OnButtonPush();
        Input.heldKeys.Clear();
    }

    //passes on one typed command; returns what it prints besides the screen
    public string Command(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Settings settings = AppManager.instance.settings;
        // Keys are given only for three-word commands that start with shift or ctrl. For example,
        // "shift 0 4" holds LeftShift, and "set board 2" holds none.
        KeyCode[] keys = words.Length == 3 && words[0] == "shift" ? new[] { KeyCode.LeftShift } : words.Length == 3 && words[0] == "ctrl" ? new[] { KeyCode.LeftControl } : new KeyCode[0];
        int number = 0;
        // The last word is parsed as the number. For example, "set speed 4" gives 4, and "back"
        // gives no number.
        bool hasNumber = words.Length > 1 && int.TryParse(words[^1], out number);

        switch (words.FirstOrDefault())
        {
            case "mode" when words.Length == 2 && Modes.TryGetValue(words[1], out GameManager.BoardState mode):
                GameManager.instance.boardState = mode;
                return null;
            // Matching ignores case. Numeric words are refused because Enum.TryParse also accepts
            // numbers that no member has.
            case "edit" when words.Length == 2 && Enum.TryParse(words[1], true, out Board.BoardEdit edit) && !int.TryParse(words[1], out _):
                GameManager.instance.board.editValue = edit;
                return null;
            case "back" when words.Length == 1:
                back.PreviousMove();
                return null;
            case "next" when words.Length == 1:
                next.NextMove();
                return null;
            case "frame" when hasNumber && words.Length == 2:
                Frame(number);
                return null;
            // The text after "pgn " is passed on, with the typed \n and \t turned into a real new
            // line and tab.
            case "pgn" when words.Length > 1:
                MoveNode tree = MoveNode.ConvertPGN(line.Trim()[4..].Replace("\\n", "\n").Replace("\\t", "\t"));
                return tree == null ? "pgn: no move tree" : "pgn: " + tree.PrintAllMoves();
            case "scene" when words.Length == 2:
                SceneManager.instance.LoadScene(words[1]);
                return "scene: " + SceneManager.instance.previousScene + " -> " + SceneManager.instance.currentScene;
            case "set" when words.Length == 2 && words[1] == "flashing":
                settings.validMoveFlashing.Toggle();
                return null;
            // A setting name not listed here breaks out of the switch. Its three words then fail
            // the click test below, so the answer is an unknown command.
            case "set" when words.Length == 3 && hasNumber:
                switch (words[1])
                {
                    case "board": settings.board.ID = number; return null;
                    case "pieces": settings.pieces.ID = number; return null;
                    case "background": settings.background.ID = number; return null;
                    case "appearance": settings.validMoveAppearance.ID = number; return null;
                    case "validcolor": settings.validMoveColor.ID = number; return null;
                    case "prevcolor": settings.previousMoveColor.ID = number; return null;
                    case "speed": settings.flashingSpeed.Value = number; return null;
                    case "notation": settings.notation.ID = number; return null;
                }
                break;
        }

        //a click: T C, shift T C or ctrl T C
        if (words.Length - keys.Length == 2 && int.TryParse(words[^2], out int t) && int.TryParse(words[^1], out int c) && t >= 0 && t < 9 && c >= 0 && c < 9)
        {
            Click(t, c, keys);
            return null;
        }
        return "unknown command: " + line;
    }

    static readonly Dictionary<string, GameManager.BoardState> Modes = new()
    {
        ["play"] = GameManager.BoardState.PLAY_GAME,
        ["analysis"] = GameManager.BoardState.ANALYSIS,
        ["editor"] = GameManager.BoardState.BOARD_EDITOR,
    };

    //what the screen shows, read from the components
    public string Screen()
    {
        StringBuilder screen = new();
        List<string> looks = new();
        // The nine rows draw the big board, with tile t = row/3*3 + column/3 and cell c = row%3*3
        // + column%3. For example, row 4, column 7 gives tile 5, cell 4.
        for (int row = 0; row < 9; row++)
        {
            if (row > 0 && row % 3 == 0)
            {
                screen.AppendLine("---------+----------+---------");
            }
            for (int column = 0; column < 9; column++)
            {
                int t = row / 3 * 3 + column / 3, c = row % 3 * 3 + column % 3;
                // Each distinct sprite-and-color look gets a letter from a on, in the order it
                // first appears. A hidden cell gets none.
                string look = Shows(cells[t, c]) ? Look(cells[t, c]) : null;
                if (look != null && !looks.Contains(look))
                {
                    looks.Add(look);
                }
                screen.Append(column > 0 && column % 3 == 0 ? "| " : "");
                // The sprite's first letter, X or O for the blank piece sprites, or '.' for an
                // empty cell.
                screen.Append(pieces[t, c].sprite == null ? '.' : pieces[t, c].sprite.name[0]);
                screen.Append(look == null ? ' ' : (char)('a' + looks.IndexOf(look)));
                screen.Append(' ');
            }
            screen.AppendLine();
        }
        for (int i = 0; i < looks.Count; i++)
        {
            screen.AppendLine("highlight " + (char)('a' + i) + ": " + looks[i]);
        }
        for (int t = 0; t < 9; t++)
        {
            // Only tiles whose highlight or won image is visible get a line.
            screen.Append(Shows(tiles[t]) ? "tile " + t + " highlight: " + Look(tiles[t]) + "\n" : "");
            screen.Append(Shows(wonTiles[t]) ? "tile " + t + " won: " + Look(wonTiles[t]) + "\n" : "");
        }
        screen.Append(Shows(wonBoard) ? "board won: " + Look(wonBoard) + "\n" : "");
        screen.AppendLine("background: " + background.bgType + ", " + Look(background.bgImage) + ", clip " + Name(background.bgVideo.clip));
        screen.AppendLine("board set: " + Name(boardSet.texture) + " " + boardSet.color);
        screen.Append("moves: " + movesList.text);
        return screen.ToString();
    }

    static bool Shows(Image image) => image.color.a > 0f;

    static string Look(Image image) => Name(image.sprite) + " " + image.color;

    /// <summary>
    /// Returns "none" for a null object, so a missing sprite, texture or clip still prints.
    /// </summary>
    static string Name(UnityEngine.Object obj) => obj == null ? "none" : obj.name;
}
