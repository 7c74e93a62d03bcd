using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton that owns the loaded Settings and a shared flash timer, both read through instance.
/// </summary>
public class AppManager : MonoBehaviour
{
    public static AppManager instance;

    public AvailableOptions options;
    public Settings settings;

    public float flashProgression;
    public bool goingUp;

	// Awake lets you do stuff before the game begins
	public void Awake()
    {
        // if an instance already exists
		if (instance != null && instance != this)
        {
            // A duplicate from a reloaded scene destroys its whole GameObject, so only the first
            // instance survives scene loads.
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(this);
    }

    // Called when the game begins
    public void Start()
    {
        /**********
         * Settings
         */

        LoadSettings();

        //subscribe settings to update after event
        Settings.Update += SaveSettings;
    }

    // This function is called when the Monobehaviour will be destroyed
    public void OnDestroy()
    {
        //unsubscribe settings to update after event
        Settings.Update -= SaveSettings;
    }

    // Called every fram
    public void Update()
    {
        // flashProgression counts milliseconds and bounces between 0 and half of flashingSpeed, so
        // one full cycle takes flashingSpeed ms. For example, 500 rises to 250 in 0.25 s and falls
        // back in another 0.25 s. It can pass either bound by one frame's step.
        if (instance.settings.validMoveFlashing.isFlashing)
        {
            if (goingUp)
            {
                flashProgression += Time.deltaTime * 1000;
                
                if (flashProgression >= instance.settings.flashingSpeed.Value / 2)
                {
                    goingUp = false;
                }
            }

            else
            {
                flashProgression -= Time.deltaTime * 1000;
                
                if (flashProgression <= 0)
                {
                    goingUp = true;
                }
            }
        }
    }

    /*
     * write settings to our settings.txt
     */
    public void SaveSettings()
    {
        // false overwrites the file, so it holds only the latest JSON.
        StreamWriter sRW = new(Application.persistentDataPath + "/settings.txt", false);
        sRW.WriteLine(JsonUtility.ToJson(settings));

        sRW.Close();
    }

    /*
     * read our settings.txt into our settings
     */
    public void LoadSettings()
    {
        // OpenOrCreate makes an empty file on first run instead of throwing, and FileShare.None
        // locks the file while it is read.
        StreamReader sRR = new(new FileStream(Application.persistentDataPath + "/settings.txt", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None));
        settings = JsonUtility.FromJson<Settings>(sRR.ReadToEnd());

        sRR.Close();

        // Defaults are used whenever deserialization yields null.
        settings ??= new Settings();
    }
}
