using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace UnityStandardAssets.Network
{
    public class LobbyManager : NetworkLobbyManager
    {
        public static LobbyManager s_Singleton;

        public RectTransform lobbyLoadPanel;
        public RectTransform currentPanel;
        /// <summary>
        /// The play scene of a game resumed from a save.
        /// </summary>
        public string onlineLoadScene;
        public bool isLoadingGame;
        /// <summary>
        /// Shows errors to the player.
        /// </summary>
        public Text infoText;

        void Awake()
        {
            s_Singleton = this;
        }

        /// <summary>
        /// Hides the current panel and shows the new one; null shows none.
        /// </summary>
        public void ChangeTo(RectTransform newPanel)
        {
            if (currentPanel != null)
                currentPanel.gameObject.SetActive(false);
            if (newPanel != null)
                newPanel.gameObject.SetActive(true);
            currentPanel = newPanel;
        }

        /// <summary>
        /// The host ends the session for everyone.
        /// </summary>
        public void DisconnectEveryone()
        {
            StopHost();
        }

        public void OnConfirmQuit()
        {
            if (NetworkServer.active)
                StopHost();
            else
                StopClient();
        }

        public override void OnClientError(NetworkConnection conn, int errorCode)
        {
            infoText.text = "Client error: " + errorCode;
        }

        public override void OnLobbyServerSceneChanged(string sceneName)
        {
            GameSync.gameState = GameSync.GameState.PLAYING;
        }
    }
}
