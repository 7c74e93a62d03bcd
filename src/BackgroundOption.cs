/*
 * Data asset describing one background: color, sprite or video clip, how it is shown, plus
 * secondary and text colors.
 */
using UnityEngine;
using UnityEngine.Video;

[CreateAssetMenu]
public class BackgroundOption : ScriptableObject {
    public Color bgColor;
    public Sprite bgSprite;
    public VideoClip bgVideo;

    [System.Serializable]
    public enum BackgroundType {
        STATIC,
        PANORAMA,
        LOOP
    }

    public BackgroundType bgType;

    public Color secondaryColor;
    public Color textColor;
}
