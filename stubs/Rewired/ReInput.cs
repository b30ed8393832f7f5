// Stand-in for the Rewired input plug-in: one player object per id.
using System.Collections.Generic;

namespace Rewired
{
    public sealed class Player
    {
        public readonly int id;

        internal Player(int id) => this.id = id;
    }

    public static class ReInput
    {
        public static readonly PlayerHelper players = new PlayerHelper();

        public sealed class PlayerHelper
        {
            private readonly Dictionary<int, Player> byId = new Dictionary<int, Player>();

            public Player GetPlayer(int playerId)
            {
                if (!byId.TryGetValue(playerId, out Player player))
                    byId[playerId] = player = new Player(playerId);
                return player;
            }
        }
    }
}
