using UnityEngine.Networking.Types;

namespace UnityStandardAssets.Network
{
    public partial class LobbyServerEntry
    {
        /// <summary>
        /// The matchmaker answers through the lobby manager's OnMatchJoined.
        /// </summary>
        void JoinMatch(NetworkID networkID, LobbyManager lobbyManager)
        {
            lobbyManager.matchMaker.JoinMatch(networkID, "", lobbyManager.OnMatchJoined);
        }
    }
}
