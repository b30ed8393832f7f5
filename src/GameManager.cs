using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public bool isOnlineGameOver;
    /// <summary>
    /// Host and clients must run the same version.
    /// </summary>
    public GameVersion gameVersion = new GameVersion();

    void Awake()
    {
        Instance = this;
    }
}

[System.Serializable]
public class GameVersion
{
    public string versionNumber;
}
