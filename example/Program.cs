// The start: plays the engine's part for the two lobbies, building their scene and pressing the
// keys and buttons that the players would, and prints what the screen would show.
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Network;

// The three saved names fill load slots 0 to 2, and slot 3 stays blank.
LobbyScene scene = new LobbyScene("Ann", "Bo", "Cy");

Console.WriteLine("== New-game lobby ==");
// StartHost turns on the server, the local client and client activity, so the spawns below start
// each player's behaviours at once.
scene.lobbyManager.StartHost();
// Ann is the host's own player with class 0 and palette 1. Bo below is a remote copy with class 1
// and palette 0.
scene.Spawn<LobbyPlayer>(true, player => { player.playerName = "Ann"; player.playerClassIndex = 0; player.playerPaletteIndex = 1; });
scene.Spawn<LobbyPlayer>(false, player => { player.playerName = "Bo"; player.playerClassIndex = 1; player.playerPaletteIndex = 0; });
// Prints all four slots, empty ones included. PlayerManager.Awake gives every slot a Rewired
// player with the slot's id.
for (int i = 0; i < PlayerManager.PlayerSlotCount; i++)
{
    PlayerData data = PlayerManager.GetRawPlayerInSlot(i);
    Console.WriteLine(data.playing
        ? $"Slot {i}: {data.playerName}, {data.classData.name}, palette {data.playerPaletteIndex}, {data.color}, spawn at {data.spawnPos}, Rewired player {data.player.id}"
        : $"Slot {i}: empty, Rewired player {data.player.id}");
}
Console.WriteLine("Lobby players published: " + GameSync.instance.numLobbyPlayers);
// StopHost clears the network flags, then destroys every spawned lobby player, so the load-game
// lobby starts without them.
scene.lobbyManager.StopHost();

Console.WriteLine("== Load-game lobby ==");
scene.lobbyManager.StartHost();
LobbyPlayerFromSave host = scene.Spawn<LobbyPlayerFromSave>(true);
LobbyPlayerFromSave remote = scene.Spawn<LobbyPlayerFromSave>(false);
RunFrames(5);
PrintScreen("Both players in, the save is there");

// A pressed key counts for the next frame only, because RunFrame clears pressed keys at its end.
// Each press therefore gets its own frame.
Input.PressKey(KeyCode.DownArrow);
RunFrames(1);
Input.PressKey(KeyCode.Return);
RunFrames(1);
PrintScreen("The host pressed down, then Return");

// The remote client's commands, called as the network would call them on the host.
remote.CmdChangeSelection(1);
// Slot 1 is the one the host just confirmed. The next line prints whether this second confirmation
// was taken.
remote.CmdConfirmSelection(true);
Console.WriteLine("Remote player confirms slot 1, taken by the host: " + (remote.selectionConfirmed ? "accepted" : "refused"));
remote.CmdChangeSelection(2);
remote.CmdConfirmSelection(true);
PrintScreen("The remote player moved to slot 2 and confirmed it");

// The handler is added before the request, so fragments arriving during the following frames are
// printed.
remote.GetComponent<NetworkTransmitter>().OnDataFragmentReceived += (id, fragment) => Console.WriteLine($"Transmission {id}: a fragment of {fragment.Length} bytes");
remote.CmdRequestSaveData();
// Coroutines only advance inside RunFrame, so these three frames are what lets the transfer
// proceed.
RunFrames(3);
Console.WriteLine("The host ignores the save it sent; its slots still show the same players");

host.OnReadyClicked();
remote.OnReadyClicked();
PrintScreen($"All ready: scene {SceneManager.GetActiveScene().name}, game state {GameSync.gameState}");

UnityEngine.Object.Destroy(remote.gameObject);
// !host uses Unity's bool test on a destroyed object, so it prints True if the host's lobby player
// was destroyed as well.
Console.WriteLine($"The remote player dropped out in play: host running {NetworkServer.active}, host's lobby player left {!host}");

void RunFrames(int count)
{
    for (int i = 0; i < count; i++)
        PlayerLoop.RunFrame();
}

void PrintScreen(string title)
{
    Console.WriteLine("-- " + title);
    // Only the first two cursors are printed, one for each of the two lobby players.
    for (int i = 0; i < 2; i++)
    {
        Image cursor = scene.loadPanel.cursors[i];
        Console.WriteLine($"Cursor {i}: " + (cursor.gameObject.activeSelf ? $"{cursor.color} at height {cursor.transform.position.y}" : "hidden"));
    }
    foreach (LoadGameSlot slot in scene.loadPanel.slots)
        Console.WriteLine($"{slot.name} at height {slot.transform.position.y}: '{slot.label.text}'" + (slot.highlight.enabled ? ", confirmed" : ""));
}
