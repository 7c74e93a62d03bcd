/*
 * Holds the player's display choices as serializable structs. Most of these structs keep an
 * integer ID wrapped by Mod into the range of their own enum, together with the matching enum
 * value and a display label. The flashing speed is clamped instead, and flashing is a plain on/off
 * flag. Every setter of these values and ValidMoveFlashing.Toggle raise the single static Update
 * event, which listeners such as BoardSetManager use to redraw. The ID order matters because other
 * code indexes the AvailableOptions lists by these IDs.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Settings {
    /// <summary>
    /// Most choices start at index 0. previousMoveColor starts at 4, which is YELLOW, flashing
    /// starts off, and the speed starts at 1000, the bottom of its range. notation is not assigned,
    /// so it keeps its default struct value: id 0 and RELATIVE.
    /// </summary>
    public Settings() {
        board = new Board(0);
        pieces = new Pieces(0);
        background = new Background(0);
        validMoveAppearance = new ValidMoveAppearance(0);
        validMoveColor = new ValidMoveColor(0);
        previousMoveColor = new PreviousMoveColor(4);
        validMoveFlashing = new ValidMoveFlashing(false);
        flashingSpeed = new FlashingSpeed(1000);
    }

    /// <summary>
    /// Floor modulo, which stays in [0, b) for positive b even when a is negative, unlike %. For
    /// example, Mod(-1, 30): -1/30 floors to -1, so -1 - 30*(-1) = 29. Mod(31, 30) gives 1.
    /// </summary>
    public static int Mod(int a, int b) {
        return a - b*(Mathf.FloorToInt((float) a/b));
    }

    public Board board;
    public Pieces pieces;
    public Background background;
    public ValidMoveAppearance validMoveAppearance;
    public ValidMoveColor validMoveColor;
    public PreviousMoveColor previousMoveColor;
    public ValidMoveFlashing validMoveFlashing;
    public FlashingSpeed flashingSpeed;
    public Notation notation;
    /// <summary>
    /// This event is static, so every Settings instance and every nested struct raises the same
    /// one. The constructors never raise it, so building defaults notifies no listeners.
    /// </summary>
    public static event System.Action Update;
    /// <summary>
    /// Lets a caller notify listeners after changing fields directly, for example isFlashing, which
    /// has no setter.
    /// </summary>
    public void UpdateSettings() {
        Update?.Invoke();
    }

    /// <summary>
    /// There are 30 board choices; ID and BoardSet are kept in step.
    /// </summary>
    [System.Serializable]
    public struct Board {
        public Board(int id) {
            this.id = Mod(id, Enum.GetNames(typeof(BoardOptions)).Length);
            BoardSet = (BoardOptions) id;
        }
        /// <summary>
        /// The setter wraps the value, so 30 becomes 0 and -1 becomes 29, which lets next/previous
        /// buttons cycle. Because this is a struct, the change only lasts when it is made through a
        /// field or variable, not on a copy returned by a property or method.
        /// </summary>
        [field: SerializeField] public int ID {
            get {return id;} 
            set {
                id = Mod(value, Enum.GetNames(typeof(BoardOptions)).Length);
                BoardSet = (BoardOptions) id;
                Update?.Invoke();
            }
        } [SerializeField] int id;
        [field: SerializeField] public BoardOptions BoardSet {
            get; private set;
        }
        /// <summary>
        /// Gives the label shown to the player; any value outside the enum gives an empty string.
        /// </summary>
        public override string ToString() {
            switch(BoardSet) {
                case BoardOptions.WOODEN:
                    return "Wooden";
                case BoardOptions.CHERRY_BLOSSOM:
                    return "Cherry Blossom";
                case BoardOptions.OCEAN_TIDE:
                    return "Ocean Tide";
                case BoardOptions.SUNSHINE:
                    return "Sunshine";
                case BoardOptions.NATURAL:
                    return "Natural";
                case BoardOptions.CRIMSON:
                    return "Crimson";
                case BoardOptions.BEACHY_TILES:
                    return "Beachy Shore: Sandy Tiles";
                case BoardOptions.BEACHY_CELLS:
                    return "Beachy Shore: Sandy Cells";
                case BoardOptions.BEACHY_CHECKERED:
                    return "Beachy Shore: Checkered";
                case BoardOptions.SUNFLOWER:
                    return "Sunflower";
                case BoardOptions.JUNGLE_LEAFY_TILES:
                    return "Jungle: Leafy Tile";
                case BoardOptions.JUNGLE_LEAFY_CELLS:
                    return "Jungle: Leafy Cells";
                case BoardOptions.JUNGLE_LEAFY_CHECKERED:
                    return "Jungle: Checkered";
                case BoardOptions.MONOCHROME_DARKER_TILES:
                    return "Monochrome: Darker Tiles";
                case BoardOptions.MONOCHROME_DARKER_CELLS:
                    return "Monochrome: Darker Cells";
                case BoardOptions.MONOCHROME_CLOSER_TILES:
                    return "Monochrome: Closer Tiles";
                case BoardOptions.MONOCHROME_CLOSER_CELLS:
                    return "Monochrome: Closer Cells";
                case BoardOptions.GLASS:
                    return "Glass";
                case BoardOptions.NEWSPAPER:
                    return "Newspaper";
                case BoardOptions.DARK_NEWSPAPER:
                    return "Dark Newspaper";
                case BoardOptions.CHRISTMAS:
                    return "Christmas";
                case BoardOptions.HANUKKAH:
                    return "Hanukkah";
                case BoardOptions.FOURTH_OF_JULY:
                    return "Fourth of July";
                case BoardOptions.HALLOWENN:
                    return "Halloween";
                case BoardOptions.EASTER:
                    return "Easter";
                case BoardOptions.SPACE:
                    return "Space";
                case BoardOptions.SIMPLE:
                    return "Simple";
                case BoardOptions.STEEL:
                    return "Steel";
                case BoardOptions.WHITE:
                    return "White";
                case BoardOptions.BLACK:
                    return "Black";
                default:
                    return "";
            }
        }
        /// <summary>
        /// The order sets each option's ID, and BoardSetManager indexes boardOptions with that ID,
        /// so reordering changes which asset is chosen.
        /// </summary>
        public enum BoardOptions {
            WOODEN, 
            CHERRY_BLOSSOM, 
            OCEAN_TIDE, 
            SUNSHINE, 
            NATURAL, 
            CRIMSON, 
            BEACHY_TILES, 
            BEACHY_CELLS, 
            BEACHY_CHECKERED, 
            SUNFLOWER, 
            JUNGLE_LEAFY_TILES, 
            JUNGLE_LEAFY_CELLS, 
            JUNGLE_LEAFY_CHECKERED,
            MONOCHROME_DARKER_TILES, 
            MONOCHROME_DARKER_CELLS, 
            MONOCHROME_CLOSER_TILES, 
            MONOCHROME_CLOSER_CELLS, 
            GLASS, 
            NEWSPAPER,
            DARK_NEWSPAPER,
            CHRISTMAS,
            HANUKKAH,
            FOURTH_OF_JULY,
            HALLOWENN,
            EASTER,
            SPACE,
            SIMPLE,
            STEEL,
            WHITE,
            BLACK 
        }
    }

    /// <summary>
    /// There are 7 piece sets. For example, ID 7 wraps to DEFAULT and -1 wraps to GLASS.
    /// </summary>
    [Serializable]
    public struct Pieces {
        public Pieces(int id) {
            this.id = Mod(id, Enum.GetNames(typeof(PieceOptions)).Length);
            PieceSet = (PieceOptions) id;
        }
        [field: SerializeField] public int ID {
            get {return id;}
            set {
                id = Mod(value, Enum.GetNames(typeof(PieceOptions)).Length);
                PieceSet = (PieceOptions) id;
                Update?.Invoke();
            }
        } [SerializeField] int id;
        [field: SerializeField] public PieceOptions PieceSet {
            get; private set;
        }
        public override string ToString() {
            switch(PieceSet) {
                case PieceOptions.DEFAULT:
                    return "Default";
                case PieceOptions.BEJOFU:
                    return "Bejofu";
                case PieceOptions.STONES:
                    return "Stones";
                case PieceOptions.PORTAL:
                    return "Portal";
                case PieceOptions.BUBBLEGUM:
                    return "Bubblegum";
                case PieceOptions.XO:
                    return "X's and O's";
                case PieceOptions.GLASS:
                    return "Glass";
                default:
                    return "";
            }
        }
        /// <summary>
        /// The order sets the IDs, so it must stay in line with any list indexed by PieceSet's ID.
        /// </summary>
        public enum PieceOptions {
            DEFAULT, BEJOFU, STONES, PORTAL, BUBBLEGUM, XO, GLASS
        }
    }

    /// <summary>
    /// There are 11 backgrounds. For example, -1 wraps to 10, SPACE. BoardSetManager reads
    /// backgroundOptions at this ID to get the text color.
    /// </summary>
    [Serializable]
    public struct Background {
        public Background(int id) {
            this.id = Mod(id, Enum.GetNames(typeof(BGOptions)).Length);
            BG = (BGOptions) id;
        }
        [field: SerializeField] public int ID {
            get {return id;}
            set {
                id = Mod(value, Enum.GetNames(typeof(BGOptions)).Length);
                BG = (BGOptions) id;
                Update?.Invoke();
            }
        } [SerializeField] int id;
        [field: SerializeField] public BGOptions BG {
            get; private set;
        }
        public override string ToString() {
            switch(BG) {
                case BGOptions.DARK:
                    return "Dark";
                case BGOptions.LIGHT:
                    return "Light";
                case BGOptions.BLUE:
                    return "Blue";
                case BGOptions.YELLOW:
                    return "Yellow";
                case BGOptions.GREEN:
                    return "Green";
                case BGOptions.RED:
                    return "Red";
                case BGOptions.CHERRY_BLOSSOM:
                    return "Cherry Blossom";
                case BGOptions.OCEAN_TIDE:
                    return "Ocean Tide";
                case BGOptions.SUNFLOWER:
                    return "Sunflower";
                case BGOptions.NATURE:
                    return "Nature";
                case BGOptions.SPACE:
                    return "Space";
                default:
                    return "";
            }
        }
        /// <summary>
        /// The order sets the IDs used to index backgroundOptions.
        /// </summary>
        public enum BGOptions {
            DARK, LIGHT, BLUE, YELLOW, GREEN, RED, CHERRY_BLOSSOM, OCEAN_TIDE, SUNFLOWER, NATURE, SPACE
        }
    }

    /// <summary>
    /// There are 4 appearances, with NONE last; for example, ID 4 wraps back to TILE.
    /// </summary>
    [Serializable]
    public struct ValidMoveAppearance {
        public ValidMoveAppearance(int id) {
            this.id = Mod(id, Enum.GetNames(typeof(Appearances)).Length);
            Appearance = (Appearances) id;
        }
        [field: SerializeField] public int ID {
            get {return id;}
            set {
                id = Mod(value, Enum.GetNames(typeof(Appearances)).Length);
                Appearance = (Appearances) id;
                Update?.Invoke();
            }
        } [SerializeField] int id;
        [field: SerializeField] public Appearances Appearance {
            get; private set;
        }
        public override string ToString() {
            switch(Appearance) {
                case Appearances.TILE:
                    return "Tile";
                case Appearances.CELL:
                    return "Cell";
                case Appearances.DOT:
                    return "Dot";
                case Appearances.NONE:
                    return "None";
                default:
                    return "";
            }
        }
        public enum Appearances {
            TILE, CELL, DOT, NONE
        }
    }

    /// <summary>
    /// There are 10 valid-move colors; PIECE_COLORS is last, at index 9, after the nine plain
    /// colors.
    /// </summary>
    [Serializable]
    public struct ValidMoveColor {
        public ValidMoveColor(int id) {
            this.id = Mod(id, Enum.GetNames(typeof(VMCOptions)).Length);
            VMColor = (VMCOptions) id;
        }
        [field: SerializeField] public int ID {
            get {return id;}
            set {
                id = Mod(value, Enum.GetNames(typeof(VMCOptions)).Length);
                VMColor = (VMCOptions) id;
                Update?.Invoke();
            }
        } [SerializeField] int id;
        [field: SerializeField] public VMCOptions VMColor {
            get; private set;
        }
        public override string ToString() {
            switch(VMColor) {
                case VMCOptions.WHITE:
                    return "White";
                case VMCOptions.RED:
                    return "Red";
                case VMCOptions.GREEN:
                    return "Green";
                case VMCOptions.BLUE:
                    return "Blue";
                case VMCOptions.YELLOW:
                    return "Yellow";
                case VMCOptions.CYAN:
                    return "Cyan";
                case VMCOptions.PURPLE:
                    return "Purple";
                case VMCOptions.PINK:
                    return "Pink";
                case VMCOptions.BLACK:
                    return "Black";
                case VMCOptions.PIECE_COLORS:
                    return "Piece Colors";
                default:
                    return "";
            }
        }
        /// <summary>
        /// The first nine entries are in the same order as PMCOptions, so the same ID names the
        /// same plain color in both.
        /// </summary>
        public enum VMCOptions {
            WHITE, RED, GREEN, BLUE, YELLOW, CYAN, PURPLE, PINK, BLACK, PIECE_COLORS
        }
    }

    /// <summary>
    /// There are 9 colors and no PIECE_COLORS entry, so ID 9 wraps to WHITE; the default of 4 gives
    /// YELLOW.
    /// </summary>
    [Serializable]
    public struct PreviousMoveColor {
        public PreviousMoveColor(int id) {
            this.id = Mod(id, Enum.GetNames(typeof(PMCOptions)).Length);
            PMColor = (PMCOptions) id;
        }
        [field: SerializeField] public int ID {
            get {return id;}
            set {
                id = Mod(value, Enum.GetNames(typeof(PMCOptions)).Length);
                PMColor = (PMCOptions) id;
                Update?.Invoke();
            }
        } [SerializeField] int id;
        [field: SerializeField] public PMCOptions PMColor {
            get; private set;
        }
        public override string ToString() {
            switch(PMColor) {
                case PMCOptions.WHITE:
                    return "White";
                case PMCOptions.RED:
                    return "Red";
                case PMCOptions.GREEN:
                    return "Green";
                case PMCOptions.BLUE:
                    return "Blue";
                case PMCOptions.YELLOW:
                    return "Yellow";
                case PMCOptions.CYAN:
                    return "Cyan";
                case PMCOptions.PURPLE:
                    return "Purple";
                case PMCOptions.PINK:
                    return "Pink";
                case PMCOptions.BLACK:
                    return "Black";
                default:
                    return "";
            }
        }
        public enum PMCOptions {
            WHITE, RED, GREEN, BLUE, YELLOW, CYAN, PURPLE, PINK, BLACK
        }
    }

    /// <summary>
    /// The on/off flag is a public field, so assigning it directly raises no event, unlike Toggle.
    /// </summary>
    [Serializable]
    public struct ValidMoveFlashing {
        public ValidMoveFlashing(bool isFlashing) {
            this.isFlashing = isFlashing;
        }
        public bool isFlashing;
        /// <summary>
        /// Turning flashing off also sets AppManager's flashProgression to 0.75 and goingUp to
        /// true; Update is raised in both directions.
        /// </summary>
        public void Toggle() {
            isFlashing = !isFlashing;
            if(!isFlashing) {
                AppManager.instance.flashProgression = 0.75f;
                AppManager.instance.goingUp = true;
            }
            Update?.Invoke();
        }
        public override string ToString() {
            if(isFlashing) {
                return "On";
            } else {
                return "Off";
            }
        }
    }

    /// <summary>
    /// Values are clamped rather than wrapped, so 500 becomes 1000 and 20000 becomes 10000. The
    /// constructor and the setter both apply the clamp.
    /// </summary>
    [Serializable]
    public struct FlashingSpeed { //range -> [1000, 10000]
        static readonly Vector2Int range = new Vector2Int(1000, 10000);
        public FlashingSpeed(int value) {
            this.value = Mathf.Clamp(value, range.x, range.y);
        }
        [field: SerializeField] public int Value {
            get {return value;} 
            set {
                this.value = Mathf.Clamp(value, range.x, range.y); 
                Update?.Invoke();
            }
        } [SerializeField] int value;

        /// <summary>
        /// Shows the stored number as is.
        /// </summary>
        public override string ToString() {
            return value.ToString();
        }
    }

    /// <summary>
    /// There are 2 options, so Mod(…, 2) makes each step alternate: ID 2 wraps to 0, and -1 wraps
    /// to 1, CARDINAL.
    /// </summary>
    [Serializable]
    public struct Notation {
        public Notation(int id) {
            this.id = Mod(id, Enum.GetNames(typeof(NotationOptions)).Length);
            NotationOption = (NotationOptions) id;
        }
        [field: SerializeField] public int ID {
            get {return id;}
            set {
                id = Mod(value, Enum.GetNames(typeof(NotationOptions)).Length);
                NotationOption = (NotationOptions) id;
                Update?.Invoke();
            }
        } [SerializeField] int id;
        [field: SerializeField] public NotationOptions NotationOption {
            get; private set;
        }
        public override string ToString() {
            switch(NotationOption) {
                case NotationOptions.RELATIVE:
                    return "Relative";
                case NotationOptions.CARDINAL:
                    return "Cardinal";
                default:
                    return "";
            }
        }
        public enum NotationOptions {
            RELATIVE,
            CARDINAL
        }
    }
}
