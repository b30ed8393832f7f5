/*
 * Builds, in one process, the objects a lobby scene would hold, so the example can drive both the
 * new-game and the load-game lobby. The constructor first resets PlayerLoop and sets the game
 * state to LOBBY. It then adds the managers, a save holding the given player names, two player
 * classes, the lobby manager, the player list and the hidden load panel. Spawn adds lobby players
 * afterwards, one at a time. The lobby manager must exist before any Spawn: while a client is
 * active, spawning runs OnStartClient, which claims a lobby slot through NetworkManager.singleton,
 * and NetworkManager's constructor sets that singleton.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityStandardAssets.Network;

/// <summary>
/// What the lobby scene would hold, built as Unity would load it: the managers, the lobby manager
/// with its load panel (four slots, four cursors), the new-game player list, and the lobby players
/// that the network spawns.
/// </summary>
public class LobbyScene
{
    public readonly GameManager gameManager;
    public readonly PlayerManager playerManager;
    public readonly SaveManager saveManager;
    public readonly LobbyManager lobbyManager;
    public readonly LobbyPlayerList playerList;
    public readonly LobbyLoadGamePanel loadPanel;

    public LobbyScene(params string[] savedPlayers)
    {
        // Clears components, coroutines and spawned objects left from an earlier scene, so a
        // second LobbyScene in the same process starts empty.
        PlayerLoop.Reset();
        GameSync.gameState = GameSync.GameState.LOBBY;

        GameObject managers = new GameObject("Managers");
        gameManager = managers.AddComponent<GameManager>();
        gameManager.gameVersion.versionNumber = "1.0";
        managers.AddComponent<GameSync>();
        saveManager = managers.AddComponent<SaveManager>();
        saveManager.gsd = new GameSaveData();
        // Each name becomes one saved player. With "Ann", "Bo", "Cy", LobbyLoadGamePanel.RefreshUI
        // labels slots 0 to 2 and leaves slot 3 blank.
        foreach (string playerName in savedPlayers)
            saveManager.gsd.players.Add(new SavedPlayerData { playerName = playerName });
        playerManager = managers.AddComponent<PlayerManager>();
        // Two classes with two palette swaps each, so valid class and palette indices are 0 and 1.
        // For example, class 0 with palette 1 gets base color (0, 1, 1).
        for (int c = 0; c < 2; c++)
        {
            PlayerClassData classData = new PlayerClassData { name = "Class " + c };
            for (int p = 0; p < 2; p++)
                classData.paletteSwaps.Add(new PaletteSwap { baseColor = new Color(c, p, 1f), pixelPortrait = new Sprite(), animator = new RuntimeAnimatorController() });
            playerManager.playerClassDataList.Add(classData);
        }

        lobbyManager = new GameObject("LobbyManager").AddComponent<LobbyManager>();
        lobbyManager.onlineLoadScene = "OnlineLoadGame";
        // LobbyManager.OnClientError writes into this text, so it must be set before any client
        // error is reported.
        lobbyManager.infoText = new GameObject("InfoText").AddComponent<Text>();

        GameObject content = new GameObject("PlayerListContent");
        playerList = content.AddComponent<LobbyPlayerList>();
        playerList.playerListContentTransform = content.AddComponent<RectTransform>();
        content.AddComponent<VerticalLayoutGroup>();

        GameObject panel = new GameObject("LobbyLoadPanel");
        // ChangeTo shows or hides the load panel through this RectTransform.
        lobbyManager.lobbyLoadPanel = panel.AddComponent<RectTransform>();
        panel.AddComponent<LobbyPlayerFromSaveList>();
        loadPanel = panel.AddComponent<LobbyLoadGamePanel>();
        loadPanel.localCursorColor = new Color(0f, 1f, 0f);
        loadPanel.remoteCursorColor = new Color(1f, 0f, 0f);
        // One slot and one cursor per lobby slot, four of each. PrintScreen in the example reads
        // only the first two cursors.
        loadPanel.slots = new LoadGameSlot[4];
        loadPanel.cursors = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject slot = new GameObject("Slot " + i);
            // Slots sit at heights 300, 200, 100 and 0, which are the heights PrintScreen reports.
            slot.transform.position = new Vector3(0f, 300f - 100f * i, 0f);
            slot.transform.SetParent(panel.transform);
            loadPanel.slots[i] = slot.AddComponent<LoadGameSlot>();
            loadPanel.slots[i].label = slot.AddComponent<Text>();
            loadPanel.slots[i].highlight = slot.AddComponent<Image>();
            loadPanel.slots[i].highlight.enabled = false;

            GameObject cursor = new GameObject("Cursor " + i);
            // Cursors start hidden at x −100, −120, −140 and −160, all at height 0.
            cursor.transform.position = new Vector3(-100f - 20f * i, 0f, 0f);
            cursor.transform.SetParent(panel.transform);
            loadPanel.cursors[i] = cursor.AddComponent<Image>();
            cursor.SetActive(false);
        }
        // While the panel is inactive, PlayerLoop.RunFrame skips its behaviours, so
        // LobbyLoadGamePanel.Update reads no keys until the panel is shown.
        panel.SetActive(false);
    }

    /// <summary>
    /// Spawns a lobby player on the network, with its identity and transmitter beside it: the
    /// local player of this process, or a remote player's copy.
    /// </summary>
    public T Spawn<T>(bool isLocalPlayer, Action<T> setup = null) where T : NetworkLobbyPlayer, new()
    {
        GameObject player = new GameObject(isLocalPlayer ? "Local player" : "Remote player");
        NetworkIdentity identity = player.AddComponent<NetworkIdentity>();
        identity.isLocalPlayer = isLocalPlayer;
        // NetworkBehaviour.connectionToClient reads this value from the identity, so it is set
        // before the player is spawned.
        identity.connectionToClient = new NetworkConnection();
        player.AddComponent<NetworkTransmitter>();
        T lobbyPlayer = player.AddComponent<T>();
        // setup runs before NetworkServer.Spawn, so fields such as playerName are already set when
        // Spawn, with a client active, calls OnStartClient and through it OnClientEnterLobby.
        setup?.Invoke(lobbyPlayer);
        NetworkServer.Spawn(player);
        return lobbyPlayer;
    }
}
