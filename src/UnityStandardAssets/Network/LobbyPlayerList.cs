/*
 * Keeps the character-select lobby's players under a scrolling content transform and rebuilds the
 * PlayerManager's per-slot data whenever a player joins or leaves. UpdatePlayerManagerList first
 * saves each slot's input player and clears all player data. It then fills every slot with either
 * an empty entry or one built from that slot's lobby player, and finally restores the saved input
 * players. On the server it also publishes the player count through GameSync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Rewired;



namespace UnityStandardAssets.Network
{
    public class LobbyPlayerList : MonoBehaviour
    {
        public static LobbyPlayerList _instance = null;

        public RectTransform playerListContentTransform;
        public GameObject warningDirectPlayServer;
        public ClassSelectPanel classSelectPanel;

        public void Awake()
        {
            _instance = this;

        }

        public List<LobbyPlayer> lobbyPlayers = new List<LobbyPlayer>();

        public static bool HasLocalPlayerInSlot(int playerSlot)
        {
            if (_instance == null)
                return false;

            return _instance.lobbyPlayers.Exists(lp => lp.slot == playerSlot && lp.isLocalPlayer);
        }

        public void DisplayDirectServerWarning(bool enabled)
        {
        }

        // Update is called once per frame
        void Update()
        {
            // Even frames use UpperCenter and odd frames UpperLeft, so frame 10 is centred and
            // frame 11 left. Changing the value every frame makes the layout group redo its layout
            // each frame.
            var vlg = playerListContentTransform.GetComponent<VerticalLayoutGroup>();
            if (vlg)
            {
                vlg.childAlignment = (Time.frameCount % 2 == 0) ? TextAnchor.UpperCenter : TextAnchor.UpperLeft;
            }
        }


        public void RemovePlayer(LobbyPlayer player)
        {
            lobbyPlayers.Remove(player);
            // Rebuilds player data unless the online game has ended. On a server with a game in
            // progress, a leaving player disconnects everyone.
            if (GameManager.Instance && !GameManager.Instance.isOnlineGameOver)
                UpdatePlayerManagerList();

            if (GameSync.IsServer() && GameSync.gameState == GameSync.GameState.PLAYING && !GameManager.Instance.isOnlineGameOver)
            {
                Debug.LogError("Player " + player.playerName + " disconnected from host. stack: " + new System.Exception().StackTrace);
                LobbyManager.s_Singleton.DisconnectEveryone();
            }
        }

        public void AddPlayer(LobbyPlayer player)
        {
            // With worldPositionStays false, the entry takes its layout position under the content
            // instead of keeping its world placement.
            player.transform.SetParent(playerListContentTransform, false);
            lobbyPlayers.Add(player);

            UpdatePlayerManagerList();
        }

        public void UpdatePlayerManagerList()
        {
            // Input players are captured per slot before ClearPlayerData and put back at the end,
            // so each slot keeps the same input player across the rebuild.
            List<Player> rePlayers = new List<Player>();
            for(int i = 0; i < PlayerManager.PlayerSlotCount; i++)
            {
                rePlayers.Add(PlayerManager.GetRawPlayerInSlot(i).player);
            }

            PlayerManager.ClearPlayerData();

            for (int i = 0; i < PlayerManager.PlayerSlotCount; i++)
            {
                // The first lobby player claiming slot i fills it. A slot with none gets an
                // unfilled entry marked as not playing.
                LobbyPlayer lobbyPlayer = lobbyPlayers.FirstOrDefault(lp => lp.slot == i);

                PlayerData playerData = new PlayerData();

                if (lobbyPlayer == null)
                {
                    PlayerManager.AddPlayerData(playerData, i);
                    playerData.playing = false;
                }
                else
                {
                    playerData.playerNumber = i;
                    playerData.playerName = lobbyPlayer.playerName;
                    playerData.playerPaletteIndex = lobbyPlayer.playerPaletteIndex;
                    // Class data, colour, portrait and animator all come from the same class entry
                    // and palette swap, so both indices must be in range for their lists.
                    playerData.AssignClassData(PlayerManager.Instance.playerClassDataList[lobbyPlayer.playerClassIndex], false);
                    playerData.color = PlayerManager.Instance.playerClassDataList[lobbyPlayer.playerClassIndex].paletteSwaps[lobbyPlayer.playerPaletteIndex].baseColor;
                    playerData.pixelPortrait = PlayerManager.Instance.playerClassDataList[lobbyPlayer.playerClassIndex].paletteSwaps[lobbyPlayer.playerPaletteIndex].pixelPortrait;
                    playerData.paletteAnimator = PlayerManager.Instance.playerClassDataList[lobbyPlayer.playerClassIndex].paletteSwaps[lobbyPlayer.playerPaletteIndex].animator;
                    // Even slots spawn left (-0.2) and odd slots right (0.2). Slots 0 and 1 spawn
                    // high (0.2) and higher slots low (-0.2), so slot 3 gets (0.2, -0.2).
                    playerData.spawnPos = new Vector2((i % 2 == 0 ? -0.2f : 0.2f), (i <= 1 ? 0.2f : -0.2f));
                    PlayerManager.AddPlayerData(playerData, i);
                }
            }
            if (GameSync.IsServer())
            {
                Debug.Log("Current lobby players: " + lobbyPlayers.Count);
                // Publishes the count through GameSync's synced property.
                GameSync.instance.NetworknumLobbyPlayers = lobbyPlayers.Count;
            }
            for (int i = 0; i < PlayerManager.PlayerSlotCount; i++)
            {
                PlayerManager.GetRawPlayerInSlot(i).player = rePlayers[i];
            }

        }


    }
}
