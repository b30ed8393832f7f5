// Stand-in for UNet's matchmaking service: joining a match answers with a joined-match result for that id.
using System;
using UnityEngine.Networking.Types;

namespace UnityEngine.Networking.Match
{
    public class MatchDesc
    {
        public string name;
        public int currentSize;
        public int maxSize;
        public NetworkID networkId;
    }

    public class JoinMatchResponse
    {
        public NetworkID networkId;
    }

    public class NetworkMatch : MonoBehaviour
    {
        public void JoinMatch(NetworkID netId, string matchPassword, Action<JoinMatchResponse> callback)
        {
            callback(new JoinMatchResponse { networkId = netId });
        }
    }
}
