using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Applies the chosen background option to an Image and a VideoPlayer, and applies it again
/// whenever Settings.Update fires.
/// </summary>
public class BackgroundManager : MonoBehaviour
{
    public Color bgColor;
    public Image bgImage;

    public VideoPlayer bgVideo;

    public BackgroundOption.BackgroundType bgType;

    // Called when the game begins
    private void Start()
    {
        //subscribe this to update after event
        Settings.Update += UpdateSettings;

        // Applies the current settings once, because the event only covers later changes.
        UpdateSettings();
    }

    // This function is called when the Monobehaviour will be destroyed
    private void OnDestroy()
    {
        //unsubscribe this from update after event
        Settings.Update -= UpdateSettings;
    }

    /*
     * Update our background based
     * on the settings
     */
    public void UpdateSettings()
    {
        //change our Board background to the correct one as indicated in the options
        bgColor = AppManager.instance.options.backgroundOptions[AppManager.instance.settings.background.ID].bgColor;

        // settings.background.ID must be a valid index into options.backgroundOptions.
        bgImage.sprite = AppManager.instance.options.backgroundOptions[AppManager.instance.settings.background.ID].bgSprite;

        bgVideo.clip = AppManager.instance.options.backgroundOptions[AppManager.instance.settings.background.ID].bgVideo;

        bgType = AppManager.instance.options.backgroundOptions[AppManager.instance.settings.background.ID].bgType;

        //if there is no sprite, color the background
        if (bgImage.sprite == null)
        {
            bgImage.color = bgColor;
        }

        //other wise clear the color and allow the image to show
        else
        {
            // Image color tints the sprite, so white shows it unaltered.
            bgImage.color = new Color(1.0f, 1.0f, 1.0f);
        }
    }
}
