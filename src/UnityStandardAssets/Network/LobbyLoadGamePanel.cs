using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.Network
{
    /// <summary>
    /// The load-game lobby: one cursor per lobby slot moving over one slot per saved player.
    /// </summary>
    public class LobbyLoadGamePanel : MonoBehaviour
    {
        public static LobbyLoadGamePanel instance;

        public Image[] cursors;
        public LoadGameSlot[] slots;
        public bool hasLoadedSave;
        public Color localCursorColor;
        public Color remoteCursorColor;
        public LobbyPlayerFromSave localLobbyPlayer;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// The local player moves with up and down and confirms or unconfirms with Return. The
        /// commands check the bounds.
        /// </summary>
        void Update()
        {
            if (localLobbyPlayer == null)
                return;

            if (Input.GetKeyDown(KeyCode.UpArrow))
                localLobbyPlayer.CallCmdChangeSelection(localLobbyPlayer.selectedIndex - 1);
            if (Input.GetKeyDown(KeyCode.DownArrow))
                localLobbyPlayer.CallCmdChangeSelection(localLobbyPlayer.selectedIndex + 1);
            if (Input.GetKeyDown(KeyCode.Return))
                localLobbyPlayer.CallCmdConfirmSelection(!localLobbyPlayer.selectionConfirmed);
        }

        /// <summary>
        /// Labels each slot with its saved player. Before a client has the save there is none.
        /// </summary>
        public void RefreshUI()
        {
            if (SaveManager.Instance.gsd == null)
                return;

            List<SavedPlayerData> players = SaveManager.Instance.gsd.players;
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i].label.text = i < players.Count ? players[i].playerName : "";
            }
        }
    }
}
