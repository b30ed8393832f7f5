using UnityEngine.Networking;

/// <summary>
/// Game state shared by host and clients. gameState is static, so every script reads the same one.
/// </summary>
public class GameSync : NetworkBehaviour
{
    public enum GameState { LOBBY, PLAYING }

    public static GameSync instance;
    public static GameState gameState = GameState.LOBBY;

    /// <summary>
    /// Synced from server to clients. Dirty bit 1.
    /// </summary>
    [SyncVar] public int numLobbyPlayers;

    void Awake()
    {
        instance = this;
    }

    public static bool IsServer()
    {
        return NetworkServer.active;
    }

    public int NetworknumLobbyPlayers
    {
        get
        {
            return this.numLobbyPlayers;
        }
        set
        {
            base.SetSyncVar<int>(value, ref this.numLobbyPlayers, 1u);
        }
    }
}
