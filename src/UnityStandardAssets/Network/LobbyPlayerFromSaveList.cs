/*
 * Keeps the save lobby's list of LobbyPlayerFromSave objects, and the most recent Awake makes
 * itself the shared instance. Players add themselves on entering the lobby and remove themselves
 * when destroyed. A removal on the server during a running online game disconnects everyone.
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
    public class LobbyPlayerFromSaveList : MonoBehaviour
    {
        public static LobbyPlayerFromSaveList _instance = null;

        public void Awake()
        {
            _instance = this;

        }

        public List<LobbyPlayerFromSave> lobbyPlayers = new List<LobbyPlayerFromSave>();

        public void DisplayDirectServerWarning(bool enabled)
        {
        }

        public static bool HasLocalPlayerInSlot(int playerSlot)
        {
            if (_instance == null)
                return false;

            // Returns false when no list exists; otherwise true if a local player occupies the
            // given lobby slot.
            return _instance.lobbyPlayers.Exists(lp => lp.slot == playerSlot && lp.isLocalPlayer);
        }

        void Update()
        {
        }

        public void RemovePlayer(LobbyPlayerFromSave player)
        {
            lobbyPlayers.Remove(player);
            if (GameManager.Instance != null && !GameManager.Instance.isOnlineGameOver)
                UpdatePlayerManagerList();

            // A player leaving the host mid-game ends the session for all, unless the game is
            // already over.
            if (GameSync.IsServer() && GameSync.gameState == GameSync.GameState.PLAYING && !GameManager.Instance.isOnlineGameOver)
            {
                Debug.LogError("Player on slot " + player.selectedIndex + " disconnected from host. stack: " + new Exception().StackTrace);
                LobbyManager.s_Singleton.DisconnectEveryone();
            }
        }

        public void AddPlayer(LobbyPlayerFromSave player)
        {
            lobbyPlayers.Add(player);
            UpdatePlayerManagerList();
        }

        public void UpdatePlayerManagerList()
        {

        }
    }
}
