using UnityEngine;

/// <summary>
/// Game's whiteP and blackP use this type; inside Board, Player means Board's nested enum.
/// </summary>
public class Player : MonoBehaviour
{
    // Called when the game begins
    private void Start()
    {
    }

    // Called every frame
    private void Update()
    {
    }
}
