using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public static SaveManager Instance;

    /// <summary>
    /// The loaded save.
    /// </summary>
    public GameSaveData gsd;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Reads the save XML that the host sent into gsd.
    /// </summary>
    public static void LoadReceivedOnlineGameData(string xml)
    {
        Instance.gsd = (GameSaveData)GameSaveData.serializer.Deserialize(new StringReader(xml));
    }
}

/// <summary>
/// A saved game. ToString gives its XML.
/// </summary>
public class GameSaveData
{
    internal static readonly XmlSerializer serializer = new XmlSerializer(typeof(GameSaveData));

    public List<SavedPlayerData> players = new List<SavedPlayerData>();

    public override string ToString()
    {
        StringWriter writer = new StringWriter();
        serializer.Serialize(writer, this);
        return writer.ToString();
    }
}

public class SavedPlayerData
{
    public string playerName;
}
