/*
 * Checks the lobby for a new game, built fresh by LobbyScene for each test: joining players taking
 * PlayerManager slots with their class and palette data, the local-player lookup, the session
 * ending when a player leaves in play, and the list layout flipping. Join spawns a LobbyPlayer and
 * sets its name, class and palette through the Spawn callback.
 */
using System;
using System.Linq;
using Rewired;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Network;
using Xunit;

public class NewGameLobbyTests
{
    private readonly LobbyScene scene = new LobbyScene();

    private LobbyPlayer Join(bool isLocalPlayer, string playerName, int classIndex = 0, int paletteIndex = 0)
    {
        return scene.Spawn<LobbyPlayer>(isLocalPlayer, player =>
        {
            player.playerName = playerName;
            player.playerClassIndex = classIndex;
            player.playerPaletteIndex = paletteIndex;
        });
    }

    [Fact]
    public void JoiningPlayersFillTheSlots()
    {
        // The Rewired players are read before anyone joins, so the loop at the end proves joining
        // keeps each slot's player object.
        Player[] rewiredPlayers = Enumerable.Range(0, PlayerManager.PlayerSlotCount).Select(i => PlayerManager.GetRawPlayerInSlot(i).player).ToArray();
        scene.lobbyManager.StartHost();
        LobbyPlayer ann = Join(true, "Ann", 1, 1);
        Join(false, "Bo");

        Assert.Same(scene.playerList.playerListContentTransform, ann.transform.parent);
        PlayerData first = PlayerManager.GetRawPlayerInSlot(0);
        // Ann chose class 1 and palette 1, so slot 0 takes its colour, portrait and animator from
        // that palette swap.
        PaletteSwap palette = scene.playerManager.playerClassDataList[1].paletteSwaps[1];
        Assert.True(first.playing);
        Assert.Equal((0, "Ann", 1), (first.playerNumber, first.playerName, first.playerPaletteIndex));
        Assert.Same(scene.playerManager.playerClassDataList[1], first.classData);
        Assert.Equal(palette.baseColor, first.color);
        Assert.Same(palette.pixelPortrait, first.pixelPortrait);
        Assert.Same(palette.animator, first.paletteAnimator);
        // Slot 0 spawns at (-0.2, 0.2) and slot 1 at (0.2, 0.2); the two slots nobody took stay
        // not playing.
        Assert.Equal(new Vector2(-0.2f, 0.2f), first.spawnPos);
        Assert.Equal((1, "Bo", new Vector2(0.2f, 0.2f)), (PlayerManager.GetRawPlayerInSlot(1).playerNumber, PlayerManager.GetRawPlayerInSlot(1).playerName, PlayerManager.GetRawPlayerInSlot(1).spawnPos));
        Assert.False(PlayerManager.GetRawPlayerInSlot(2).playing || PlayerManager.GetRawPlayerInSlot(3).playing);
        for (int i = 0; i < PlayerManager.PlayerSlotCount; i++)
            Assert.Same(rewiredPlayers[i], PlayerManager.GetRawPlayerInSlot(i).player);
        Assert.Equal(2, GameSync.instance.numLobbyPlayers);
    }

    [Fact]
    public void HasLocalPlayerInSlotOnlyForALocalPlayer()
    {
        scene.lobbyManager.StartHost();
        Join(true, "Ann");
        Join(false, "Bo");
        Assert.True(LobbyPlayerList.HasLocalPlayerInSlot(0));
        Assert.False(LobbyPlayerList.HasLocalPlayerInSlot(1));

        // With no list instance the lookup gives false rather than failing.
        LobbyPlayerList._instance = null;
        Assert.False(LobbyPlayerList.HasLocalPlayerInSlot(0));
    }

    [Fact]
    public void PlayerLeavingEndsTheSessionOnlyInPlay()
    {
        scene.lobbyManager.StartHost();
        LobbyPlayer ann = Join(true, "Ann");
        // In the lobby Bo's leaving frees slot 1 and the server keeps running; in play Cy's
        // leaving stops it, destroys Ann's object and empties the list.
        UnityEngine.Object.Destroy(Join(false, "Bo").gameObject);
        Assert.False(PlayerManager.GetRawPlayerInSlot(1).playing);
        Assert.True(UnityEngine.Networking.NetworkServer.active);

        GameSync.gameState = GameSync.GameState.PLAYING;
        UnityEngine.Object.Destroy(Join(false, "Cy").gameObject);
        Assert.False(UnityEngine.Networking.NetworkServer.active);
        Assert.True(ann == null);
        Assert.Empty(scene.playerList.lobbyPlayers);
    }

    [Fact]
    public void ListLayoutAlternatesEveryFrame()
    {
        VerticalLayoutGroup layout = scene.playerList.GetComponent<VerticalLayoutGroup>();
        // The child alignment differs after one frame and is back after two, so it flips every
        // frame.
        PlayerLoop.RunFrame();
        TextAnchor first = layout.childAlignment;
        PlayerLoop.RunFrame();
        Assert.NotEqual(first, layout.childAlignment);
        PlayerLoop.RunFrame();
        Assert.Equal(first, layout.childAlignment);
    }
}
