/*
 * Splits a byte array on the server into fragments of at most 1024 bytes and sends one fragment
 * per frame to all clients as a client RPC. CallRpcReceiveBytes writes each message by hand. On
 * each client, the registered static invoker reads the fields back and calls RpcReceiveBytes. That
 * method appends fragments to a stream kept per transmission id and raises the completion event
 * once the stream reaches the announced total length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Sends bytes from the server to every client in fragments, one a frame. Each client copy gathers
/// the fragments per transmission id until all of them have come.
/// </summary>
public class NetworkTransmitter : NetworkBehaviour
{
    public const int fragmentSize = 1024;

    private static int kRpcRpcReceiveBytes;

    private readonly Dictionary<int, MemoryStream> receivedData = new Dictionary<int, MemoryStream>();

    public event Action<int, byte[]> OnDataFragmentReceived;
    public event Action<int, byte[]> OnDataCompletelyReceived;

    public IEnumerator SendBytesToClientsRoutine(int transmissionId, byte[] data)
    {
        for (int offset = 0; offset < data.Length; offset += fragmentSize)
        {
            // Every fragment carries the full length so the receiver knows when to stop. For 2500
            // bytes, fragments of 1024, 1024 and 452 bytes go out.
            CallRpcReceiveBytes(transmissionId, data.Length, data.Skip(offset).Take(fragmentSize).ToArray());
            // Yielding spreads the fragments over frames, so the caller must run this as a
            // coroutine.
            yield return null;
        }
    }

    [ClientRpc]
    void RpcReceiveBytes(int transmissionId, int totalLength, byte[] fragment)
    {
        if (!receivedData.TryGetValue(transmissionId, out MemoryStream received))
            receivedData[transmissionId] = received = new MemoryStream();
        received.Write(fragment, 0, fragment.Length);
        OnDataFragmentReceived?.Invoke(transmissionId, fragment);

        // Completion is judged only by the byte count, so fragments are appended in whatever order
        // they arrive.
        if (received.Length < totalLength)
            return;
        // Removing the entry before the event fires lets a later transmission reuse the same id.
        receivedData.Remove(transmissionId);
        OnDataCompletelyReceived?.Invoke(transmissionId, received.ToArray());
    }

    protected static void InvokeRpcRpcReceiveBytes(NetworkBehaviour obj, NetworkReader reader)
    {
        // The fields are read in the order CallRpcReceiveBytes writes them: id, total length, then
        // the length-prefixed fragment.
        if (!NetworkClient.active)
            Debug.LogError("RPC RpcReceiveBytes called on server.");
        else
            ((NetworkTransmitter)obj).RpcReceiveBytes((int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), reader.ReadBytesAndSize());
    }

    public void CallRpcReceiveBytes(int transmissionId, int totalLength, byte[] fragment)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function RpcReceiveBytes called on client.");
        }
        else
        {
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write((short)2);
            networkWriter.WritePackedUInt32((uint)NetworkTransmitter.kRpcRpcReceiveBytes);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.WritePackedUInt32((uint)transmissionId);
            networkWriter.WritePackedUInt32((uint)totalLength);
            networkWriter.WriteBytesFull(fragment);
            this.SendRPCInternal(networkWriter, Channels.DefaultReliable, "RpcReceiveBytes");
        }
    }

    static NetworkTransmitter()
    {
        // The same hash is written into every message and registered here, which is how clients
        // route the message to the invoker.
        NetworkTransmitter.kRpcRpcReceiveBytes = -1406442830;
        NetworkBehaviour.RegisterRpcDelegate(typeof(NetworkTransmitter), NetworkTransmitter.kRpcRpcReceiveBytes, new NetworkBehaviour.CmdDelegate(NetworkTransmitter.InvokeRpcRpcReceiveBytes));
        NetworkCRC.RegisterBehaviour("NetworkTransmitter", 0);
    }
}
