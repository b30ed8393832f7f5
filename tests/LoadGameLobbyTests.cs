/*
 * Drives the lobby for loading a saved game through LobbyScene with three saved names, checking
 * cursor moves, slot confirming, sending the host's save to clients, the version check,
 * serialization, readying and leaving. Commands and RPCs are called directly, while keys go in
 * through Input.PressKey and one PlayerLoop.RunFrame. xUnit builds a new instance for every test,
 * so the constructor's setup is never shared between tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Network;
using Xunit;

/// <summary>
/// Each test starts on a host with its own lobby player and a remote player's copy in the lobby,
/// once the save is there.
/// </summary>
public class LoadGameLobbyTests
{
    /// <summary>
    /// The three names fill the first three of four load slots; the fourth slot's label stays
    /// empty.
    /// </summary>
    private readonly LobbyScene scene = new LobbyScene("Ann", "Bo", "Cy");
    private readonly LobbyPlayerFromSave host;
    private readonly LobbyPlayerFromSave remote;

    public LoadGameLobbyTests()
    {
        scene.lobbyManager.StartHost();
        host = scene.Spawn<LobbyPlayerFromSave>(true);
        remote = scene.Spawn<LobbyPlayerFromSave>(false);
        RunFrames(5);
    }

    /// <summary>
    /// The host's cursor is slot 0 and the remote's slot 1; a cursor's y is 300 less 100 per
    /// selected index, so index 2 sits at 100.
    /// </summary>
    private Image Cursor(int slot) => scene.loadPanel.cursors[slot];

    private static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
            PlayerLoop.RunFrame();
    }

    private static void Press(KeyCode key)
    {
        Input.PressKey(key);
        PlayerLoop.RunFrame();
    }

    [Fact]
    public void EnteringShowsTheLoadPanelAndTheCursorsInTheirColours()
    {
        LobbyManager lobbyManager = scene.lobbyManager;
        Assert.Same(lobbyManager.lobbyLoadPanel, lobbyManager.currentPanel);
        Assert.True(lobbyManager.lobbyLoadPanel.gameObject.activeSelf);
        Assert.Equal(("OnlineLoadGame", true), (lobbyManager.playScene, lobbyManager.isLoadingGame));
        Assert.Equal(new[] { host, remote }, LobbyPlayerFromSaveList._instance.lobbyPlayers);
        Assert.Same(lobbyManager.transform, remote.transform.parent);
        Assert.Same(remote.connectionToClient, remote.GetComponent<NetworkIdentity>().clientAuthorityOwner);
        Assert.Equal((true, scene.loadPanel.localCursorColor, 300f), (Cursor(0).gameObject.activeSelf, Cursor(0).color, Cursor(0).transform.position.y));
        Assert.Equal((true, scene.loadPanel.remoteCursorColor, 300f), (Cursor(1).gameObject.activeSelf, Cursor(1).color, Cursor(1).transform.position.y));
        Assert.Equal(new[] { "Ann", "Bo", "Cy", "" }, scene.loadPanel.slots.Select(slot => slot.label.text));
    }

    [Fact]
    public void MovesStayWithinTheSlotsAndWaitForUnconfirming()
    {
        Press(KeyCode.DownArrow);
        Assert.Equal((1, 200f), (host.selectedIndex, Cursor(0).transform.position.y));

        // The remote player's commands now come as network messages.
        remote.GetComponent<NetworkIdentity>().isServer = false;
        // Both values would put the selection outside slots 0 to 3, so it stays 0.
        remote.CallCmdChangeSelection(-1);
        remote.CallCmdChangeSelection(4);
        Assert.Equal(0, remote.selectedIndex);
        remote.CallCmdChangeSelection(2);
        Assert.Equal((2, 100f), (remote.selectedIndex, Cursor(1).transform.position.y));

        // Once Return confirms the host, Up is ignored and the host stays on 1.
        Press(KeyCode.Return);
        Press(KeyCode.UpArrow);
        Assert.Equal((1, 200f), (host.selectedIndex, Cursor(0).transform.position.y));
    }

    [Fact]
    public void ConfirmingHighlightsTheSlotAndRefusesATakenOne()
    {
        host.CallCmdChangeSelection(1);
        // Return confirms slot 1 and lights its highlight; the remote then cannot confirm the same
        // slot.
        Press(KeyCode.Return);
        Assert.True(host.selectionConfirmed && scene.loadPanel.slots[1].highlight.enabled);

        remote.CallCmdChangeSelection(1);
        remote.CallCmdConfirmSelection(true);
        Assert.False(remote.selectionConfirmed);

        // A second Return withdraws the host's confirmation and clears the highlight, which frees
        // slot 1 for the remote.
        Press(KeyCode.Return);
        Assert.False(host.selectionConfirmed || scene.loadPanel.slots[1].highlight.enabled);
        remote.CallCmdConfirmSelection(true);
        Assert.True(remote.selectionConfirmed);
    }

    [Fact]
    public void TheHostsSaveLoadsOnceOnAClientAndNotOnTheHost()
    {
        byte[] sent = null;
        remote.GetComponent<NetworkTransmitter>().OnDataCompletelyReceived += (id, data) => sent = data;
        GameSaveData hostSave = scene.saveManager.gsd;
        hostSave.players[2].playerName = "Dee";
        remote.CmdRequestSaveData();
        RunFrames(2);
        // On the host the request sends the save, yet the save manager keeps the same object.
        Assert.Same(hostSave, scene.saveManager.gsd);

        // As a client with the save and the loaded flag cleared, the newly spawned player's cursor
        // stays hidden.
        scene.lobbyManager.StartClient();
        scene.saveManager.gsd = null;
        scene.loadPanel.hasLoadedSave = false;
        LobbyPlayerFromSave another = scene.Spawn<LobbyPlayerFromSave>(false);
        RunFrames(5);
        Assert.False(Cursor(another.slot).gameObject.activeSelf);

        // Transmission 1 rebuilds the save from the bytes, with Dee, and relabels slot 2 at once;
        // the cursor only shows after one more frame.
        remote.UseReceivedSaveData(1, sent);
        GameSaveData loaded = scene.saveManager.gsd;
        Assert.Equal(new[] { "Ann", "Bo", "Dee" }, loaded.players.Select(player => player.playerName));
        Assert.Equal("Dee", scene.loadPanel.slots[2].label.text);
        PlayerLoop.RunFrame();
        Assert.True(Cursor(another.slot).gameObject.activeSelf);
        // A second transmission with the same bytes leaves the loaded save in place, so the save
        // loads once.
        remote.UseReceivedSaveData(2, sent);
        Assert.Same(loaded, scene.saveManager.gsd);
    }

    [Fact]
    public void SavesLargerThanAFragmentArriveWholePerTransmission()
    {
        // Seed 1 keeps the 200 twelve-letter names the same on every run, making the save long
        // enough for more than two fragments.
        System.Random random = new System.Random(1);
        for (int i = 0; i < 200; i++)
            scene.saveManager.gsd.players.Add(new SavedPlayerData { playerName = new string(Enumerable.Range(0, 12).Select(_ => (char)random.Next('a', 'z' + 1)).ToArray()) });
        string saveXml = scene.saveManager.gsd.ToString();
        NetworkTransmitter transmitter = remote.GetComponent<NetworkTransmitter>();
        Dictionary<int, byte[]> received = new Dictionary<int, byte[]>();
        int fragments = 0;
        transmitter.OnDataFragmentReceived += (id, fragment) => fragments++;
        // Dictionary.Add throws on a repeated key, so two entries mean the two requests got
        // different transmission ids.
        transmitter.OnDataCompletelyReceived += (id, data) => received.Add(id, data);

        remote.CmdRequestSaveData();
        remote.CmdRequestSaveData();
        Assert.Empty(received);
        RunFrames(5);
        Assert.True(fragments > 2);
        Assert.Equal(2, received.Count);
        foreach (byte[] data in received.Values)
            Assert.Equal(saveXml, Encoding.UTF8.GetString(CompressionHelper.Decompress(data)));
    }

    [Fact]
    public void AVersionMismatchLeavesWithError10()
    {
        // 0.9 sent to the remote copy and 1.0 sent to the host have no effect; only 0.9 on the
        // host's own player stops the server, closes the load panel and shows error 10.
        remote.CallRpcVerifyGameVersion("0.9", remote.gameObject);
        host.CallRpcVerifyGameVersion("1.0", host.gameObject);
        Assert.True(NetworkServer.active);
        Assert.Equal("", scene.lobbyManager.infoText.text);

        host.CallRpcVerifyGameVersion("0.9", host.gameObject);
        Assert.False(NetworkServer.active);
        Assert.Null(scene.lobbyManager.currentPanel);
        Assert.False(scene.lobbyManager.lobbyLoadPanel.gameObject.activeSelf);
        Assert.Equal("Client error: 10", scene.lobbyManager.infoText.text);
    }

    [Fact]
    public void SerializingCarriesTheSelectionToAnotherCopy()
    {
        host.CallCmdChangeSelection(2);
        NetworkWriter initial = new NetworkWriter();
        host.OnSerialize(initial, true);
        LobbyPlayerFromSave copy = new GameObject("Copy").AddComponent<LobbyPlayerFromSave>();
        copy.OnDeserialize(new NetworkReader(initial.ToArray()), true);
        Assert.Equal((2, false), (copy.selectedIndex, copy.selectionConfirmed));

        remote.CallCmdConfirmSelection(true);
        NetworkWriter update = new NetworkWriter();
        // After the remote confirms, a non-initial write reports it wrote something; the copy
        // takes the confirmed flag yet keeps index 2 from the host's write.
        Assert.True(remote.OnSerialize(update, false));
        copy.OnDeserialize(new NetworkReader(update.ToArray()), false);
        Assert.Equal((2, true), (copy.selectedIndex, copy.selectionConfirmed));
    }

    [Fact]
    public void AllReadyLoadsTheSavedGameScene()
    {
        // One ready player keeps the lobby state; the second loads OnlineLoadGame, hides both
        // cursors and switches to PLAYING.
        host.OnReadyClicked();
        Assert.Equal(GameSync.GameState.LOBBY, GameSync.gameState);
        remote.OnReadyClicked();
        Assert.Equal("OnlineLoadGame", SceneManager.GetActiveScene().name);
        Assert.False(Cursor(0).gameObject.activeSelf || Cursor(1).gameObject.activeSelf);
        Assert.Equal(GameSync.GameState.PLAYING, GameSync.gameState);
    }

    [Fact]
    public void PlayerLeavingEndsTheSessionOnlyInPlay()
    {
        // In the lobby a leaving player only drops out of the list; in play it stops the server
        // and destroys the host's player, which then equals null.
        Object.Destroy(remote.gameObject);
        Assert.Equal(new[] { host }, LobbyPlayerFromSaveList._instance.lobbyPlayers);
        Assert.True(NetworkServer.active);

        GameSync.gameState = GameSync.GameState.PLAYING;
        Object.Destroy(scene.Spawn<LobbyPlayerFromSave>(false).gameObject);
        Assert.False(NetworkServer.active);
        Assert.True(host == null);
    }
}
