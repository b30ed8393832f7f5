// Stand-in for Unity's UNet networking in one process: spawned objects, commands and RPCs are delivered to the object with that netId here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.Networking
{
    public static class NetworkServer
    {
        internal static readonly Dictionary<NetworkInstanceId, NetworkIdentity> objects = new Dictionary<NetworkInstanceId, NetworkIdentity>();
        private static uint lastNetId;

        public static bool active { get; internal set; }

        public static bool localClientActive { get; internal set; }

        /// <summary>Gives the object the next netId and, where a client runs, starts its behaviours on it.</summary>
        public static void Spawn(GameObject obj)
        {
            // This stub spawns even while the server is inactive, unlike UNet, which logs an error
            // and refuses. It also calls OnStartClient directly instead of through a client
            // message.
            NetworkIdentity identity = obj.GetComponent<NetworkIdentity>();
            identity.netId = new NetworkInstanceId(++lastNetId);
            identity.isServer = active;
            objects[identity.netId] = identity;
            if (!NetworkClient.active)
                return;
            List<NetworkBehaviour> behaviours = obj.components.OfType<NetworkBehaviour>().ToList();
            behaviours.ForEach(behaviour => behaviour.OnStartClient());
            if (identity.isLocalPlayer)
                behaviours.ForEach(behaviour => behaviour.OnStartLocalPlayer());
        }

        public static GameObject FindLocalObject(NetworkInstanceId netId) => objects.TryGetValue(netId, out NetworkIdentity identity) ? identity.gameObject : null;

        internal static void DestroyAll()
        {
            foreach (NetworkIdentity identity in objects.Values.ToList())
                Object.Destroy(identity.gameObject);
            objects.Clear();
        }
    }

    public static class NetworkClient
    {
        public static bool active { get; internal set; }
    }

    public class NetworkConnection
    {
        public readonly Dictionary<(int, ChannelOption), int> channelOptions = new Dictionary<(int, ChannelOption), int>();

        public bool SetChannelOption(int channelId, ChannelOption option, int value)
        {
            channelOptions[(channelId, option)] = value;
            // Always true in this stub. UNet returns false for an invalid channel.
            return true;
        }
    }

    public static class Channels
    {
        public const int DefaultReliable = 0;
        public const int DefaultUnreliable = 1;
    }

    public enum ChannelOption { MaxPendingBuffers = 1 }

    public static class NetworkCRC
    {
        public static readonly Dictionary<string, int> scripts = new Dictionary<string, int>();

        public static void RegisterBehaviour(string name, int channel) => scripts[name] = channel;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SyncVarAttribute : Attribute
    {
        public string hook;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandAttribute : Attribute
    {
        public int channel;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ClientRpcAttribute : Attribute
    {
        public int channel;
    }

    public record struct NetworkInstanceId(uint Value);

    /// <summary>Its flags and connections are set by whoever spawns it.</summary>
    public class NetworkIdentity : MonoBehaviour
    {
        public NetworkInstanceId netId;
        public bool isServer;
        public bool isLocalPlayer;
        public NetworkConnection connectionToClient;
        public NetworkConnection connectionToServer;
        public NetworkConnection clientAuthorityOwner;

        public bool AssignClientAuthority(NetworkConnection conn)
        {
            clientAuthorityOwner = conn;
            // Always true in this stub. UNet returns false when the object is not spawned on an
            // active server or already has an owner.
            return true;
        }
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public delegate void CmdDelegate(NetworkBehaviour obj, NetworkReader reader);

        private static readonly Dictionary<int, (Type type, CmdDelegate invoke)> delegates = new Dictionary<int, (Type, CmdDelegate)>();

        private NetworkIdentity identity => GetComponent<NetworkIdentity>();

        public bool isServer => identity.isServer;

        public bool isLocalPlayer => identity.isLocalPlayer;

        public NetworkConnection connectionToClient => identity.connectionToClient;

        public NetworkConnection connectionToServer => identity.connectionToServer;

        protected uint syncVarDirtyBits { get; private set; }

        protected bool syncVarHookGuard { get; set; }

        /// <summary>Stores a changed value and marks its dirty bit.</summary>
        protected void SetSyncVar<T>(T value, ref T fieldValue, uint dirtyBit)
        {
            if (EqualityComparer<T>.Default.Equals(value, fieldValue))
                return;
            fieldValue = value;
            syncVarDirtyBits |= dirtyBit;
        }

        public virtual bool OnSerialize(NetworkWriter writer, bool initialState) => false;

        public virtual void OnDeserialize(NetworkReader reader, bool initialState)
        {
        }

        public virtual void OnStartClient()
        {
        }

        public virtual void OnStartLocalPlayer()
        {
        }

        protected static void RegisterCommandDelegate(Type invokeClass, int cmdHash, CmdDelegate func) => delegates[cmdHash] = (invokeClass, func);

        protected static void RegisterRpcDelegate(Type invokeClass, int cmdHash, CmdDelegate func) => RegisterCommandDelegate(invokeClass, cmdHash, func);

        /// <summary>
        /// The channel and command name are ignored, and the command runs at once in this process.
        /// UNet sends it to the server.
        /// </summary>
        protected void SendCommandInternal(NetworkWriter writer, int channelId, string cmdName) => Deliver(writer);

        protected void SendRPCInternal(NetworkWriter writer, int channelId, string rpcName) => Deliver(writer);

        /// <summary>Reads the message back (length, message type, hash, netId) and calls its delegate on that object.</summary>
        private static void Deliver(NetworkWriter writer)
        {
            NetworkReader reader = new NetworkReader(writer.ToArray());
            reader.ReadInt16();
            reader.ReadInt16();
            (Type type, CmdDelegate invoke) = delegates[(int)reader.ReadPackedUInt32()];
            GameObject target = reader.ReadGameObject();
            invoke((NetworkBehaviour)target.components.Find(type.IsInstanceOfType), reader);
        }
    }

    public class NetworkWriter : BinaryWriter
    {
        public NetworkWriter() : base(new MemoryStream())
        {
        }

        /// <summary>
        /// This stub uses .NET's 7-bit integer encoding, not UNet's own packed byte layout.
        /// </summary>
        public void WritePackedUInt32(uint value) => Write7BitEncodedInt((int)value);

        public void Write(NetworkInstanceId value) => WritePackedUInt32(value.Value);

        public void Write(GameObject value) => Write(value.GetComponent<NetworkIdentity>().netId);

        public void WriteBytesFull(byte[] buffer)
        {
            WritePackedUInt32((uint)buffer.Length);
            Write(buffer);
        }

        public byte[] ToArray() => ((MemoryStream)OutStream).ToArray();
    }

    public class NetworkReader : BinaryReader
    {
        public NetworkReader(byte[] buffer) : base(new MemoryStream(buffer))
        {
        }

        public uint ReadPackedUInt32() => (uint)Read7BitEncodedInt();

        public GameObject ReadGameObject() => NetworkServer.FindLocalObject(new NetworkInstanceId(ReadPackedUInt32()));

        public byte[] ReadBytesAndSize() => ReadBytes((int)ReadPackedUInt32());
    }
}
