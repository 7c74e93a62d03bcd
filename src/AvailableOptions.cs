/*
 * Data asset holding the lists of board, piece, background and highlight color choices, which
 * other code indexes by settings IDs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

[CreateAssetMenu]
public class AvailableOptions : ScriptableObject {
    public List<BoardOption> boardOptions;
    public List<PiecesOption> piecesOptions;
    public List<BackgroundOption> backgroundOptions;
    public List<ColorOption> validMoveColorOptions;
    public List<ColorOption> previousMoveColorOptions;
}
