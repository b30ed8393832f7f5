/*
 * Checks separate game scripts one at a time: the long-term buff countdown against the static
 * half-day counter, the weighted water-edge sprite pick, the counter reset, scene loading, the top
 * panel's Escape toggle and a server-list entry joining its match. The last three tests call
 * PlayerLoop.Reset before building GameObjects, since AddComponent adds each new component to the
 * player loop.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Network;
using Xunit;

// The scripts keep static singletons and the stand-in keeps static network state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void LongTermBuffCountsDownHalfDays()
    {
        // Started at 10 with the clock at 13, a 6.7 duration leaves 3 half-days; by 16 it has run
        // out and CheckTimer turns false.
        BuffData data = new BuffData { duration = 6.7f };
        LongTermBuffEffect buff = new LongTermBuffEffect(data, 10);
        CalendarLogic.halfDaysPassed = 13;
        Assert.Equal(3, buff.RemainingHalfDays);
        Assert.True(buff.CheckTimer(null));

        CalendarLogic.halfDaysPassed = 16;
        Assert.False(buff.CheckTimer(null));
        // With the fourth constructor argument true, CheckTimer still gives true at 16, where the
        // plain buff has expired.
        Assert.True(new LongTermBuffEffect(data, 10, false, true).CheckTimer(null));
        Assert.Equal(16, new LongTermBuffEffect(data).startHalfDays);
    }

    [Fact]
    public void WaterEdgeZeroWeightNeverWinsAndAllZeroGivesTheFirst()
    {
        Sprite first = new Sprite();
        Sprite second = new Sprite();
        List<WaterEdgeRandomizer> edges = new List<WaterEdgeRandomizer>
        {
            new WaterEdgeRandomizer { edgeSprite = first, randomnessWeight = 0 },
            new WaterEdgeRandomizer { edgeSprite = second, randomnessWeight = 3 },
        };
        // Fifty draws all land on the weight-3 entry, so weight 0 is never picked.
        for (int i = 0; i < 50; i++)
            Assert.Same(second, WaterEdgeRandomizer.GetRandomSprite(edges));

        // With every weight 0 the pick falls back to the first entry instead of failing.
        edges[1].randomnessWeight = 0;
        Assert.Same(first, WaterEdgeRandomizer.GetRandomSprite(edges));
    }

    [Fact]
    public void ResetInfoZeroesEveryCounter()
    {
        TrackingInfo info = new TrackingInfo();
        // Every public field is set to 7 in its own type through Convert.ChangeType, so a counter
        // of any numeric type, added later too, is covered.
        FieldInfo[] counters = typeof(TrackingInfo).GetFields();
        foreach (FieldInfo counter in counters)
            counter.SetValue(info, Convert.ChangeType(7, counter.FieldType));

        info.ResetInfo();
        foreach (FieldInfo counter in counters)
            Assert.True(Convert.ToDouble(counter.GetValue(info)) == 0, counter.Name);
    }

    [Fact]
    public void SceneLoaderLoadsItsScene()
    {
        PlayerLoop.Reset();
        SceneLoader loader = new GameObject("SceneLoader").AddComponent<SceneLoader>();
        // With sceneName untouched the loader goes to LoadingScreen; the SceneManager here makes
        // the scene active as soon as LoadSceneAsync is called, so no frame has to run.
        loader.LoadScene();
        Assert.Equal("LoadingScreen", SceneManager.GetActiveScene().name);

        loader.sceneName = "Town";
        loader.LoadScene();
        Assert.Equal("Town", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TopPanelEscapeTogglesOnlyInGame()
    {
        PlayerLoop.Reset();
        GameObject panel = new GameObject("TopPanel");
        Image image = panel.AddComponent<Image>();
        LobbyTopPanel topPanel = panel.AddComponent<LobbyTopPanel>();
        GameObject child = new GameObject("Button");
        child.transform.SetParent(panel.transform);

        PressEscape();
        Assert.True(child.activeSelf && image.enabled);

        topPanel.isInGame = true;
        PressEscape();
        // Outside a game Escape changed nothing; in a game it hides the children and disables the
        // Image but keeps the panel active, and the third press brings both back.
        Assert.False(child.activeSelf || image.enabled);
        Assert.True(panel.activeSelf);
        PressEscape();
        Assert.True(child.activeSelf && image.enabled);
    }

    private static void PressEscape()
    {
        Input.PressKey(KeyCode.Escape);
        PlayerLoop.RunFrame();
    }

    [Fact]
    public void ServerEntryShowsItsMatchAndJoinsOnlyIt()
    {
        PlayerLoop.Reset();
        GameObject entryObject = new GameObject("ServerEntry");
        Image image = entryObject.AddComponent<Image>();
        LobbyServerEntry entry = entryObject.AddComponent<LobbyServerEntry>();
        entry.serverInfoText = new GameObject("ServerInfo").AddComponent<Text>();
        entry.slotInfo = new GameObject("SlotInfo").AddComponent<Text>();
        entry.joinButton = new GameObject("Join").AddComponent<Button>();
        LobbyManager firstLobby = NewLobbyManager();
        LobbyManager secondLobby = NewLobbyManager();

        // Populate writes the match name, the size as current/max (2/4 here) and tints the entry's
        // own Image.
        entry.Populate(new MatchDesc { name = "Cave run", currentSize = 2, maxSize = 4, networkId = (NetworkID)7 }, firstLobby, new Color(0.2f, 0.4f, 0.6f));
        Assert.Equal("Cave run", entry.serverInfoText.text);
        Assert.Equal("2/4", entry.slotInfo.text);
        Assert.Equal(new Color(0.2f, 0.4f, 0.6f), image.color);

        // Repopulating with the second lobby rebinds Join: the click leaves the first lobby's
        // matchInfo null, gives the second match 9 and starts a network client.
        entry.Populate(new MatchDesc { name = "Deep run", currentSize = 1, maxSize = 4, networkId = (NetworkID)9 }, secondLobby, new Color(1f, 1f, 1f));
        entry.joinButton.onClick.Invoke();
        Assert.Null(firstLobby.matchInfo);
        Assert.Equal((NetworkID)9, secondLobby.matchInfo.networkId);
        Assert.True(UnityEngine.Networking.NetworkClient.active);
    }

    private static LobbyManager NewLobbyManager()
    {
        LobbyManager lobbyManager = new GameObject("LobbyManager").AddComponent<LobbyManager>();
        lobbyManager.StartMatchMaker();
        return lobbyManager;
    }
}
