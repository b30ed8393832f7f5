/*
 * Drives one player's seat in the load-saved-game lobby: it moves that player's cursor over the
 * save slots, locks in a slot choice, and makes sure a client holds the host's save before the
 * cursor appears. A client asks the server for the save through a command. The server compresses
 * the save text and sends it through the NetworkTransmitter, and UseReceivedSaveData loads it and
 * sets the panel's hasLoadedSave flag, which WaitForSaveAndContinue polls. Selection and
 * confirmation live in two synced fields whose hooks redraw the shared LobbyLoadGamePanel. The
 * local player's game version is checked against the host's through a command answered by an RPC.
 */
using System.Collections;
using System.Text;
using Rewired;
using UnityEngine;
using UnityEngine.Networking;

namespace UnityStandardAssets.Network
{
    public class LobbyPlayerFromSave : NetworkLobbyPlayer
    {
        /// <summary>
        /// Shared by every instance in this process. CmdRequestSaveData increments it before each
        /// send, so the first transfer uses id 1.
        /// </summary>
        public static int transmissionID;

        /// <summary>
        /// Index into LobbyLoadGamePanel.instance.slots of the save slot under this player's
        /// cursor. The server changes it through CmdChangeSelection, and clients run the hook when
        /// a delta arrives.
        /// </summary>
        [SyncVar(hook = "OnMySelectedIndex")] public int selectedIndex;
        /// <summary>
        /// Set once the server has accepted this player's confirm. CmdConfirmSelection keeps two
        /// players from confirming the same slot.
        /// </summary>
        [SyncVar(hook = "OnMyConfirm")] public bool selectionConfirmed;
        private NetworkTransmitter networkTransmitter;

        /// <summary>
        /// Keys under which the static constructor registers each command and RPC dispatcher. The
        /// Call methods write the same key, so the receiving side finds the matching Invoke method.
        /// </summary>
        private static int kCmdCmdChangeSelection;
        private static int kCmdCmdConfirmSelection;
        private static int kCmdCmdRequestSaveData;
        private static int kCmdCmdVerifyGameVersion;
        private static int kRpcRpcVerifyGameVersion;

        private void Start()
        {
            // Requires a NetworkTransmitter on the same GameObject; if GetComponent returns null,
            // the next line throws.
            networkTransmitter = GetComponent<NetworkTransmitter>();
            networkTransmitter.OnDataCompletelyReceived += UseReceivedSaveData;
            networkTransmitter.OnDataFragmentReceived += ReceivedSaveDataFragmentHandler;
        }

        public override void OnStartClient()
        {
            base.OnStartClient();
            // On the server side, this gives the client that owns this player authority over the
            // object.
            if (isServer)
            {
                Debug.Log("Assigning client authority to " + name);
                GetComponent<NetworkIdentity>().AssignClientAuthority(connectionToClient);
            }
        }

        public override void OnClientExitLobby()
        {
            // The cursor array is indexed by lobby slot, not by the selected save slot.
            LobbyLoadGamePanel.instance.cursors[slot].gameObject.SetActive(false);
        }

        public override void OnClientEnterLobby()
        {
            base.OnClientEnterLobby();

            // The AddPlayer call below relies on the list existing once the load panel is shown.
            if (LobbyPlayerFromSaveList._instance == null || LobbyManager.s_Singleton.currentPanel != LobbyManager.s_Singleton.lobbyLoadPanel)
            {
                // Switches the lobby to the load panel and marks the session as loading a saved
                // game with the online load scene.
                LobbyManager.s_Singleton.ChangeTo(LobbyManager.s_Singleton.lobbyLoadPanel);
                LobbyManager.s_Singleton.playScene = LobbyManager.s_Singleton.onlineLoadScene;
                LobbyManager.s_Singleton.isLoadingGame = true;
            }

            // Registers this player in the shared list, which OnMyConfirm and CmdConfirmSelection
            // scan.
            LobbyPlayerFromSaveList._instance.AddPlayer(this);

            gameObject.transform.SetParent(LobbyManager.s_Singleton.transform);
            StartCoroutine(WaitForSaveAndContinue());

            // The host already holds the save, so it marks it loaded at once. Clients stay
            // unloaded until UseReceivedSaveData runs.
            if (NetworkServer.active)
                LobbyLoadGamePanel.instance.hasLoadedSave = true;

            // On the server side connectionToClient is set for this player; otherwise
            // connectionToServer is used.
            NetworkConnection conn = null;
            if (connectionToClient != null)
                conn = connectionToClient;
            else if (connectionToServer != null)
                conn = connectionToServer;

            if (conn == null)
            {
                Debug.LogError("Could not find a valid connection object!");
            }
            else
            {
                // Raises the pending-buffer limit of both default channels on that connection to
                // 32.
                conn.SetChannelOption(Channels.DefaultReliable, ChannelOption.MaxPendingBuffers, 32);
                conn.SetChannelOption(Channels.DefaultUnreliable, ChannelOption.MaxPendingBuffers, 32);
            }

        }

        /// <summary>
        /// Setup that needs the save. After a 0.3 second delay, a non-host local player whose save
        /// is missing asks the server for it. Every instance then waits frame by frame until
        /// hasLoadedSave turns true, colours and shows its cursor, and replays the current synced
        /// values through the hooks. This makes the cursor and highlights match state that arrived
        /// before the UI was ready.
        /// </summary>
        private IEnumerator WaitForSaveAndContinue()
        {
            yield return new WaitForSeconds(0.3f);

            // Remote lobby player objects on a client do not request, and the host never requests.
            if (!NetworkServer.active && !LobbyLoadGamePanel.instance.hasLoadedSave && isLocalPlayer)
            {
                CallCmdRequestSaveData();
            }

            // Polls once per frame; if the flag never turns true, this loop never ends.
            while (!LobbyLoadGamePanel.instance.hasLoadedSave)
            {
                yield return null;
            }

            if (isLocalPlayer)
            {
                SetupLocalPlayer();
            }
            else
            {
                SetupOtherPlayer();
            }

            LobbyLoadGamePanel.instance.cursors[slot].gameObject.SetActive(true);
            OnMySelectedIndex(selectedIndex);
            OnMyConfirm(selectionConfirmed);
        }

        void SetupOtherPlayer()
        {
            LobbyLoadGamePanel.instance.cursors[slot].color = LobbyLoadGamePanel.instance.remoteCursorColor;
        }

        /// <summary>
        /// Runs from OnStartLocalPlayer and again from WaitForSaveAndContinue. Each run recolours
        /// the cursor, records this player as the panel's local player and sends a version check.
        /// </summary>
        void SetupLocalPlayer()
        {
            LobbyLoadGamePanel.instance.cursors[slot].color = LobbyLoadGamePanel.instance.localCursorColor;
            LobbyLoadGamePanel.instance.localLobbyPlayer = this;
            CallCmdVerifyGameVersion(gameObject);
        }

        public override void OnStartLocalPlayer()
        {
            SetupLocalPlayer();
        }

        public override void OnClientReady(bool readyState)
        {

        }

        /// <summary>
        /// Hook for selectedIndex. The value is stored first so that the cursor move reads it.
        /// It must be a valid index into slots.
        /// </summary>
        public void OnMySelectedIndex(int slotIndex)
        {
            NetworkselectedIndex = slotIndex;
            // Only the Y coordinate follows the slot; X and Z stay. For example, a cursor at (120,
            // 40, 0) and a slot at y 300 end at (120, 300, 0).
            Vector3 cursorPos = LobbyLoadGamePanel.instance.cursors[slot].transform.position;
            LobbyLoadGamePanel.instance.cursors[slot].transform.position = new Vector3(cursorPos.x, LobbyLoadGamePanel.instance.slots[selectedIndex].transform.position.y, cursorPos.z);
            LobbyLoadGamePanel.instance.RefreshUI();
        }

        /// <summary>
        /// Rebuilds all slot highlights from scratch. Every slot is cleared, then each slot that a
        /// confirmed player has selected is marked. An unconfirm therefore removes its highlight
        /// while slots confirmed by others stay lit.
        /// </summary>
        public void OnMyConfirm(bool confirmed)
        {
            NetworkselectionConfirmed = confirmed;

            for (int i = 0; i < LobbyLoadGamePanel.instance.slots.Length; i++)
            {
                LobbyLoadGamePanel.instance.slots[i].setSelected(false);
            }
            for (int i = 0; i < LobbyPlayerFromSaveList._instance.lobbyPlayers.Count; i++)
            {
                LobbyPlayerFromSave lp = LobbyPlayerFromSaveList._instance.lobbyPlayers[i];
                if (lp.selectionConfirmed)
                {
                    LobbyLoadGamePanel.instance.slots[lp.selectedIndex].setSelected(true);
                }
            }
            LobbyLoadGamePanel.instance.RefreshUI();
        }



        /// <summary>
        /// Sends the lobby library's ready-to-begin message for this player.
        /// </summary>
        public void OnReadyClicked()
        {
            SendReadyToBeginMessage();
        }

        void ReceivedSaveDataFragmentHandler(int transmissionId, byte[] data)
        {

        }

        /// <summary>
        /// The transmitter calls this once a whole transmission has arrived. The bytes are
        /// decompressed and read as UTF-8 save text.
        /// </summary>
        public void UseReceivedSaveData(int transmissionId, byte[] compressedData)
        {
            byte[] processedData = CompressionHelper.Decompress(compressedData);
            var inputXML = Encoding.UTF8.GetString(processedData);
            Debug.Log("Received Save: " + inputXML);

            // The server already owns the save, so it only sets the flag and stops at the next
            // check.
            if (NetworkServer.active)
                LobbyLoadGamePanel.instance.hasLoadedSave = true;

            // A client that has already loaded a save ignores any further transfer.
            if (NetworkServer.active || LobbyLoadGamePanel.instance.hasLoadedSave)
                return;

            Debug.Log("Loading Received Save: " + inputXML);
            SaveManager.LoadReceivedOnlineGameData(inputXML);
            LobbyLoadGamePanel.instance.RefreshUI();
            // Setting the flag last releases the wait loop in WaitForSaveAndContinue after the
            // save and UI are in place.
            LobbyLoadGamePanel.instance.hasLoadedSave = true;
        }

        [Command(channel = Channels.DefaultUnreliable)]
        public void CmdChangeSelection(int index)
        {
            // A confirmed player cannot move and has to unconfirm first.
            if (selectionConfirmed)
                return;

            // Out-of-range requests are dropped. With three slots, index 3 or -1 leaves the
            // selection unchanged.
            if (index < 0 || index >= LobbyLoadGamePanel.instance.slots.Length)
                return;

            // Writing through the property runs the hook on the host and marks the field dirty for
            // clients.
            NetworkselectedIndex = index;
        }

        [Command(channel = Channels.DefaultUnreliable)]
        public void CmdConfirmSelection(bool confirmed)
        {
            // Confirming fails if any confirmed player, this one included, already holds this
            // player's selected slot. Unconfirming skips the check.
            if (confirmed)
            {
                for (int i = 0; i < LobbyPlayerFromSaveList._instance.lobbyPlayers.Count; i++)
                {
                    LobbyPlayerFromSave lp = LobbyPlayerFromSaveList._instance.lobbyPlayers[i];
                    if (lp.selectionConfirmed && lp.selectedIndex == selectedIndex)
                    {
                        return;
                    }
                }
            }

            // Writes only on change, so repeating the current value neither dirties the field nor
            // reruns the hook.
            if (confirmed != selectionConfirmed)
            {
                NetworkselectionConfirmed = confirmed;
            }
        }

        [Command]
        public void CmdRequestSaveData()
        {
            ++transmissionID;
            // The save's ToString text is encoded as UTF-8 and then compressed;
            // UseReceivedSaveData reverses both steps in the opposite order.
            var outputXML = Encoding.UTF8.GetBytes(SaveManager.Instance.gsd.ToString());

            byte[] processedData = CompressionHelper.Compress(outputXML);
            // The send runs as a coroutine on this behaviour, so destroying the object
            // mid-transfer stops it.
            StartCoroutine(networkTransmitter.SendBytesToClientsRoutine(transmissionID, processedData));
        }

        void OnDestroy()
        {
            // Keeps the shared list free of destroyed players. RemovePlayer may also end a running
            // online game.
            LobbyPlayerFromSaveList._instance.RemovePlayer(this);
        }


        [Command(channel = Channels.DefaultUnreliable)]
        void CmdVerifyGameVersion(GameObject lobbyObj)
        {
            LobbyPlayerFromSave lp = lobbyObj.GetComponent<LobbyPlayerFromSave>();
            // Ignores objects without this component, and also the host's own local player, which
            // runs in the server's process.
            if (lp == null || isLocalPlayer)
            {
                return;
            }
            // Broadcasts the server's version along with the object; each client receives it on
            // its copy of this player.
            CallRpcVerifyGameVersion(GameManager.Instance.gameVersion.versionNumber, lobbyObj);
        }

        [ClientRpc(channel = Channels.DefaultUnreliable)]
        void RpcVerifyGameVersion(string serverVersion, GameObject lobbyObj)
        {
            LobbyPlayerFromSave lp = lobbyObj.GetComponent<LobbyPlayerFromSave>();
            // Only the client that owns this player compares versions; other clients return here.
            if (lp == null || !isLocalPlayer)
            {
                return;
            }


            // On a mismatch the client quits the lobby, clears the panel and passes error code 10
            // to OnClientError.
            if (GameManager.Instance.gameVersion.versionNumber != serverVersion)
            {
                LobbyManager.s_Singleton.OnConfirmQuit();
                LobbyManager.s_Singleton.ChangeTo(null);
                LobbyManager.s_Singleton.OnClientError(null, 10);
            }
        }

        void UNetVersion()
        {
        }

        /// <summary>
        /// Every write to selectedIndex from this class goes through this property.
        /// </summary>
        public int NetworkselectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                // On a host the hook is run directly here. syncVarHookGuard is raised while it
                // runs because OnMySelectedIndex writes this property again, and without the guard
                // the two would call each other endlessly.
                if (NetworkServer.localClientActive && !base.syncVarHookGuard)
                {
                    base.syncVarHookGuard = true;
                    this.OnMySelectedIndex(value);
                    base.syncVarHookGuard = false;
                }
                // Stores the value and sets dirty bit 1, which OnSerialize maps to selectedIndex.
                base.SetSyncVar<int>(value, ref this.selectedIndex, 1u);
            }
        }

        public bool NetworkselectionConfirmed
        {
            get
            {
                return this.selectionConfirmed;
            }
            set
            {
                if (NetworkServer.localClientActive && !base.syncVarHookGuard)
                {
                    base.syncVarHookGuard = true;
                    this.OnMyConfirm(value);
                    base.syncVarHookGuard = false;
                }
                // Dirty bit 2 marks selectionConfirmed for OnSerialize.
                base.SetSyncVar<bool>(value, ref this.selectionConfirmed, 2u);
            }
        }

        /// <summary>
        /// Server-side dispatcher that reads arguments in the order CallCmdChangeSelection wrote
        /// them. The index travels as a packed unsigned value and is cast back, so -1 sent as
        /// 4294967295 arrives as -1 and then fails the range check.
        /// </summary>
        protected static void InvokeCmdCmdChangeSelection(NetworkBehaviour obj, NetworkReader reader)
        {
            if (!NetworkServer.active)
                Debug.LogError("Command CmdChangeSelection called on client.");
            else
                ((LobbyPlayerFromSave)obj).CmdChangeSelection((int)reader.ReadPackedUInt32());
        }

        protected static void InvokeCmdCmdConfirmSelection(NetworkBehaviour obj, NetworkReader reader)
        {
            if (!NetworkServer.active)
                Debug.LogError("Command CmdConfirmSelection called on client.");
            else
                ((LobbyPlayerFromSave)obj).CmdConfirmSelection(reader.ReadBoolean());
        }

        protected static void InvokeCmdCmdRequestSaveData(NetworkBehaviour obj, NetworkReader reader)
        {
            if (!NetworkServer.active)
                Debug.LogError("Command CmdRequestSaveData called on client.");
            else
                ((LobbyPlayerFromSave)obj).CmdRequestSaveData();
        }

        protected static void InvokeCmdCmdVerifyGameVersion(NetworkBehaviour obj, NetworkReader reader)
        {
            if (!NetworkServer.active)
                Debug.LogError("Command CmdVerifyGameVersion called on client.");
            else
                ((LobbyPlayerFromSave)obj).CmdVerifyGameVersion(reader.ReadGameObject());
        }

        /// <summary>
        /// Client entry for CmdChangeSelection. A host calls the command body directly. A remote
        /// client writes this object's netId and the index and sends them on the unreliable
        /// channel.
        /// </summary>
        public void CallCmdChangeSelection(int index)
        {
            // Without an active client the call is logged and dropped.
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdChangeSelection called on server.");
            }
            else
            {
                if (isServer)
                {
                    this.CmdChangeSelection(index);
                }
                else
                {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write((short)5);
                    networkWriter.WritePackedUInt32((uint)LobbyPlayerFromSave.kCmdCmdChangeSelection);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.WritePackedUInt32((uint)index);
                    // The channel must match the Command attribute.
                    this.SendCommandInternal(networkWriter, Channels.DefaultUnreliable, "CmdChangeSelection");
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as CallCmdChangeSelection, with the flag written as a boolean.
        /// </summary>
        public void CallCmdConfirmSelection(bool confirmed)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdConfirmSelection called on server.");
            }
            else
            {
                if (isServer)
                {
                    this.CmdConfirmSelection(confirmed);
                }
                else
                {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write((short)5);
                    networkWriter.WritePackedUInt32((uint)LobbyPlayerFromSave.kCmdCmdConfirmSelection);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(confirmed);
                    this.SendCommandInternal(networkWriter, Channels.DefaultUnreliable, "CmdConfirmSelection");
                }
            }
        }

        public void CallCmdRequestSaveData()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdRequestSaveData called on server.");
            }
            else
            {
                if (isServer)
                {
                    this.CmdRequestSaveData();
                }
                else
                {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write((short)5);
                    networkWriter.WritePackedUInt32((uint)LobbyPlayerFromSave.kCmdCmdRequestSaveData);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    // The save request goes on the reliable channel, unlike the other commands
                    // here.
                    this.SendCommandInternal(networkWriter, Channels.DefaultReliable, "CmdRequestSaveData");
                }
            }
        }

        /// <summary>
        /// The caller passes its own object, so the server can hand it back in the RPC.
        /// </summary>
        public void CallCmdVerifyGameVersion(GameObject lobbyObj)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdVerifyGameVersion called on server.");
            }
            else
            {
                if (isServer)
                {
                    this.CmdVerifyGameVersion(lobbyObj);
                }
                else
                {
                    NetworkWriter networkWriter = new NetworkWriter();
                    networkWriter.Write((short)0);
                    networkWriter.Write((short)5);
                    networkWriter.WritePackedUInt32((uint)LobbyPlayerFromSave.kCmdCmdVerifyGameVersion);
                    networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                    networkWriter.Write(lobbyObj);
                    this.SendCommandInternal(networkWriter, Channels.DefaultUnreliable, "CmdVerifyGameVersion");
                }
            }
        }

        /// <summary>
        /// Client-side dispatcher: reads the version string, then the object, matching the write
        /// order in CallRpcVerifyGameVersion.
        /// </summary>
        protected static void InvokeRpcRpcVerifyGameVersion(NetworkBehaviour obj, NetworkReader reader)
        {
            if (!NetworkClient.active)
                Debug.LogError("RPC RpcVerifyGameVersion called on server.");
            else
                ((LobbyPlayerFromSave)obj).RpcVerifyGameVersion(reader.ReadString(), reader.ReadGameObject());
        }

        /// <summary>
        /// Writes the version string and object after this object's netId and sends the RPC to
        /// clients on the unreliable channel.
        /// </summary>
        public void CallRpcVerifyGameVersion(string serverVersion, GameObject lobbyObj)
        {
            if (!NetworkServer.active)
            {
                Debug.LogError("RPC Function RpcVerifyGameVersion called on client.");
            }
            else
            {
                NetworkWriter networkWriter = new NetworkWriter();
                networkWriter.Write((short)0);
                networkWriter.Write((short)2);
                networkWriter.WritePackedUInt32((uint)LobbyPlayerFromSave.kRpcRpcVerifyGameVersion);
                networkWriter.Write(GetComponent<NetworkIdentity>().netId);
                networkWriter.Write(serverVersion);
                networkWriter.Write(lobbyObj);
                this.SendRPCInternal(networkWriter, Channels.DefaultUnreliable, "RpcVerifyGameVersion");
            }
        }

        /// <summary>
        /// Writes state for clients. An initial snapshot (forceAll) holds both fields with no mask.
        /// A delta holds the dirty mask once, then each changed field in bit order. For example,
        /// mask 3 writes 3, the index, then the flag; mask 2 writes 2 and the flag.
        /// </summary>
        public override bool OnSerialize(NetworkWriter writer, bool forceAll)
        {
            bool result = base.OnSerialize(writer, forceAll);
            if (forceAll)
            {
                writer.WritePackedUInt32((uint)this.selectedIndex);
                writer.Write(this.selectionConfirmed);
                return true;
            }
            bool wroteChanges = false;
            if ((base.syncVarDirtyBits & 1u) != 0u)
            {
                if (!wroteChanges)
                {
                    writer.WritePackedUInt32(base.syncVarDirtyBits);
                    wroteChanges = true;
                }
                writer.WritePackedUInt32((uint)this.selectedIndex);
            }
            if ((base.syncVarDirtyBits & 2u) != 0u)
            {
                if (!wroteChanges)
                {
                    writer.WritePackedUInt32(base.syncVarDirtyBits);
                    wroteChanges = true;
                }
                writer.Write(this.selectionConfirmed);
            }
            // With nothing dirty, the mask of 0 is still written, because OnDeserialize reads a
            // mask for every delta.
            if (!wroteChanges)
            {
                writer.WritePackedUInt32(base.syncVarDirtyBits);
            }
            // Reports whether this class or the base wrote anything.
            return wroteChanges || result;
        }

        /// <summary>
        /// Mirrors OnSerialize. The initial state is assigned straight to the fields without hooks,
        /// while delta values go through the hooks so the lobby UI redraws.
        /// </summary>
        public override void OnDeserialize(NetworkReader reader, bool initialState)
        {
            base.OnDeserialize(reader, initialState);
            if (initialState)
            {
                // These initial values reach the UI through the replay at the end of
                // WaitForSaveAndContinue.
                this.selectedIndex = (int)reader.ReadPackedUInt32();
                this.selectionConfirmed = reader.ReadBoolean();
            }
            else
            {
                int dirtyMask = (int)reader.ReadPackedUInt32();
                if ((dirtyMask & 1) != 0)
                    this.OnMySelectedIndex((int)reader.ReadPackedUInt32());
                // Fields are read in bit order, so when both bits are set, the flag follows the
                // index.
                if ((dirtyMask & 2) == 0)
                    return;
                this.OnMyConfirm(reader.ReadBoolean());
            }
        }

        /// <summary>
        /// Registers the server-side command dispatchers and the client-side RPC dispatcher under
        /// the keys the Call methods write. A key changed on one side only would leave messages
        /// without a handler.
        /// </summary>
        static LobbyPlayerFromSave()
        {
            LobbyPlayerFromSave.kCmdCmdChangeSelection = -1807676162;
            NetworkBehaviour.RegisterCommandDelegate(typeof(LobbyPlayerFromSave), LobbyPlayerFromSave.kCmdCmdChangeSelection, new NetworkBehaviour.CmdDelegate(LobbyPlayerFromSave.InvokeCmdCmdChangeSelection));
            LobbyPlayerFromSave.kCmdCmdConfirmSelection = 206832042;
            NetworkBehaviour.RegisterCommandDelegate(typeof(LobbyPlayerFromSave), LobbyPlayerFromSave.kCmdCmdConfirmSelection, new NetworkBehaviour.CmdDelegate(LobbyPlayerFromSave.InvokeCmdCmdConfirmSelection));
            LobbyPlayerFromSave.kCmdCmdRequestSaveData = 686481336;
            NetworkBehaviour.RegisterCommandDelegate(typeof(LobbyPlayerFromSave), LobbyPlayerFromSave.kCmdCmdRequestSaveData, new NetworkBehaviour.CmdDelegate(LobbyPlayerFromSave.InvokeCmdCmdRequestSaveData));
            LobbyPlayerFromSave.kCmdCmdVerifyGameVersion = 424664847;
            NetworkBehaviour.RegisterCommandDelegate(typeof(LobbyPlayerFromSave), LobbyPlayerFromSave.kCmdCmdVerifyGameVersion, new NetworkBehaviour.CmdDelegate(LobbyPlayerFromSave.InvokeCmdCmdVerifyGameVersion));
            LobbyPlayerFromSave.kRpcRpcVerifyGameVersion = 1818173945;
            NetworkBehaviour.RegisterRpcDelegate(typeof(LobbyPlayerFromSave), LobbyPlayerFromSave.kRpcRpcVerifyGameVersion, new NetworkBehaviour.CmdDelegate(LobbyPlayerFromSave.InvokeRpcRpcVerifyGameVersion));
            NetworkCRC.RegisterBehaviour("LobbyPlayerFromSave", 0);
        }
    }
}
