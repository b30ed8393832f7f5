using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour {
  /// <summary>
  /// Default target; set another scene name in the Inspector to reuse this.
  /// </summary>
  public string sceneName = "LoadingScreen";

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

  public void LoadScene() {
    // Loads in the background and replaces the current scenes when done.
    SceneManager.LoadSceneAsync(sceneName);
  }
}
