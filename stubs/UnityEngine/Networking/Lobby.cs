// Stand-in for UNet's network manager, lobby manager and lobby player, in one process.
using System;
using System.Linq;
using UnityEngine.Networking.Match;
using UnityEngine.SceneManagement;

namespace UnityEngine.Networking
{
    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton;

        public NetworkMatch matchMaker;
        public JoinMatchResponse matchInfo;

        public NetworkManager() => singleton = this;

        public void StartMatchMaker() => matchMaker = gameObject.AddComponent<NetworkMatch>();

        /// <summary>
        /// This stub only sets the three flags. UNet's StartHost also starts a server and a local
        /// client connection.
        /// </summary>
        public void StartHost() => NetworkServer.active = NetworkServer.localClientActive = NetworkClient.active = true;

        public void StartClient()
        {
            NetworkServer.active = NetworkServer.localClientActive = false;
            NetworkClient.active = true;
        }

        /// <summary>Clears the flags first, then destroys what was spawned.</summary>
        public void StopHost()
        {
            NetworkServer.active = NetworkServer.localClientActive = NetworkClient.active = false;
            NetworkServer.DestroyAll();
        }

        public void StopClient() => NetworkClient.active = false;

        public virtual void OnClientError(NetworkConnection conn, int errorCode)
        {
        }

        public virtual void OnMatchJoined(JoinMatchResponse matchInfo)
        {
            this.matchInfo = matchInfo;
            StartClient();
        }
    }

    public class NetworkLobbyManager : NetworkManager
    {
        public string playScene;
        public NetworkLobbyPlayer[] lobbySlots = new NetworkLobbyPlayer[4];

        public virtual void OnLobbyServerSceneChanged(string sceneName)
        {
        }

        /// <summary>Once every lobby player is ready, they leave the lobby and playScene loads.</summary>
        internal void CheckReadyToBegin()
        {
            NetworkLobbyPlayer[] players = lobbySlots.Where(player => player).ToArray();
            if (players.Any(player => !player.readyToBegin))
                return;
            foreach (NetworkLobbyPlayer player in players)
                player.OnClientExitLobby();
            // This stub loads playScene itself and calls the hook at once. UNet changes the scene
            // through the network manager and calls OnLobbyServerSceneChanged after the server's
            // scene has loaded.
            SceneManager.LoadSceneAsync(playScene);
            OnLobbyServerSceneChanged(playScene);
        }
    }

    public class NetworkLobbyPlayer : NetworkBehaviour
    {
        public byte slot;
        public bool readyToBegin;

        private static NetworkLobbyManager lobby => (NetworkLobbyManager)NetworkManager.singleton;

        /// <summary>Takes the first free lobby slot and enters the lobby.</summary>
        public override void OnStartClient()
        {
            slot = (byte)Array.FindIndex(lobby.lobbySlots, player => !player);
            lobby.lobbySlots[slot] = this;
            OnClientEnterLobby();
        }

        public virtual void OnClientEnterLobby()
        {
        }

        public virtual void OnClientExitLobby()
        {
        }

        public virtual void OnClientReady(bool readyState)
        {
        }

        public void SendReadyToBeginMessage()
        {
            readyToBegin = true;
            OnClientReady(true);
            lobby.CheckReadyToBegin();
        }
    }
}
