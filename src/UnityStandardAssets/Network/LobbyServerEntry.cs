/*
 * Fills one row of the match list from a MatchDesc. It shows the match name and a "current/max"
 * player count such as "2/4", tints the row, and binds the join button to that match's network id.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;
using UnityEngine.UI;

namespace UnityStandardAssets.Network
{
    public partial class LobbyServerEntry : MonoBehaviour
    {
        public Text serverInfoText;
        public Text slotInfo;
        public Button joinButton;

        public void Populate(MatchDesc match, LobbyManager lobbyManager, Color c)
        {
            serverInfoText.text = match.name;
            slotInfo.text = match.currentSize + "/" + match.maxSize;
            // The id is copied into a local so the click handler keeps this match's id.
            NetworkID networkID = match.networkId;
            // Clearing old listeners keeps a reused row from joining several matches on one click.
            joinButton.onClick.RemoveAllListeners();
            joinButton.onClick.AddListener(() => { JoinMatch(networkID, lobbyManager); });

            GetComponent<Image>().color = c;
        }
    }
}
