using UnityEngine.Networking;

namespace UnityStandardAssets.Network
{
    /// <summary>
    /// Lobby player of a new game, with its name and its class and palette picks.
    /// </summary>
    public class LobbyPlayer : NetworkLobbyPlayer
    {
        public string playerName = "";
        public int playerClassIndex;
        public int playerPaletteIndex;

        public override void OnClientEnterLobby()
        {
            base.OnClientEnterLobby();
            LobbyPlayerList._instance.AddPlayer(this);
        }

        void OnDestroy()
        {
            LobbyPlayerList._instance.RemovePlayer(this);
        }
    }
}
