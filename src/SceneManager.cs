/*
 * Keeps a single instance that persists across scene loads and records the previous and current
 * scene names.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManager : MonoBehaviour
{
    public static SceneManager instance;
    public string previousScene;
    public string currentScene;

    public void Awake() {
        // A second copy destroys its own GameObject, so the first instance stays.
        if(instance != null && instance != this) {
            Destroy(gameObject);
            return;
        }
        
        instance = this;
        DontDestroyOnLoad(this);

        if(string.IsNullOrEmpty(currentScene)) {
            currentScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        }
    }

    /// <summary>
    /// The current name is saved as previousScene before loading, so other code can later return to
    /// it.
    /// </summary>
    public void LoadScene(string scene) {
        previousScene = currentScene;
        currentScene = scene;

        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
    }
}
