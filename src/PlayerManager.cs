using System.Collections.Generic;
using Rewired;
using UnityEngine;

/// <summary>
/// The player slots. Every slot holds data with its Rewired player from the start.
/// </summary>
public class PlayerManager : MonoBehaviour
{
    public const int PlayerSlotCount = 4;

    public static PlayerManager Instance;

    private static readonly PlayerData[] playerData = new PlayerData[PlayerSlotCount];

    public List<PlayerClassData> playerClassDataList = new List<PlayerClassData>();

    void Awake()
    {
        Instance = this;
        for (int i = 0; i < PlayerSlotCount; i++)
        {
            AddPlayerData(new PlayerData { player = ReInput.players.GetPlayer(i) }, i);
        }
    }

    /// <summary>
    /// The slot's data, whether it is playing or not.
    /// </summary>
    public static PlayerData GetRawPlayerInSlot(int slot)
    {
        return playerData[slot];
    }

    public static void ClearPlayerData()
    {
        System.Array.Clear(playerData);
    }

    public static void AddPlayerData(PlayerData data, int slot)
    {
        playerData[slot] = data;
    }
}
