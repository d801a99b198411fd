// Stand-in for Photon PUN classic's PhotonNetwork, with the game server in-process: connection, lobbies and their
// room lists, rooms and players, offline mode, Instantiate and Destroy, LoadLevel, RPC delivery and
// OnPhotonSerializeView. PUN's callbacks go as messages to every active object: online ones on the next frame (as
// the server's answer), offline ones at once. PhotonServer is the host's side of the same server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Imitates PUN classic's static API against rooms kept in memory. Operations are answered from a
/// queue drained at each frame start, or at once when offline. Unlike PUN, Destroy removes the
/// object only on this client, and LoadLevel just loads the scene, ignoring automaticallySyncScene.
/// ConnectUsingSettings ignores its gameVersion, and Instantiate ignores its group.
/// </summary>
public static class PhotonNetwork
{
    static bool online, connecting, offline, inLobby;
    static int session;
    static string shownList;
    static float nextSerialize;
    static readonly List<Action> queue = new List<Action>();
    static readonly Dictionary<int, int> lastViewId = new Dictionary<int, int>();
    static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
    internal static readonly List<Room> rooms = new List<Room>();
    internal static readonly List<(GameObject go, int creator)> spawned = new List<(GameObject, int)>();
    internal static readonly List<PhotonServer.SentRpc> sent = new List<PhotonServer.SentRpc>();

    public static int sendRate, sendRateOnSerialize;
    public static bool automaticallySyncScene;

    static PhotonNetwork()
    {
        Clear();
        Engine.FrameStart += Frame;
        Engine.Resetting += Clear;
    }

    static void Clear()
    {
        online = connecting = offline = inLobby = automaticallySyncScene = false;
        session++;
        queue.Clear(); lastViewId.Clear(); rooms.Clear(); spawned.Clear(); sent.Clear();
        player = new PhotonPlayer { ID = -1 };
        room = null;
        lobby = new TypedLobby("", LobbyType.Default);
        shownList = null;
        nextSerialize = 0;
        sendRate = 20; sendRateOnSerialize = 10;
    }

    public static PhotonPlayer player { get; private set; }
    public static Room room { get; private set; }
    public static TypedLobby lobby { get; private set; }
    public static bool connected => online || offline;
    public static bool inRoom => room != null;
    public static bool isMasterClient => offline || room != null && room.masterId == player.ID;
    public static PhotonPlayer[] playerList => room?.players.ToArray() ?? new PhotonPlayer[0];
    public static int countOfPlayers => online ? rooms.Sum(r => r.players.Count(p => p != player)) + 1 : 0;
    public static List<TypedLobbyInfo> LobbyStatistics =>
        online ? rooms.GroupBy(r => r.lobby.Name).Select(g => new TypedLobbyInfo(g.Key, g.Sum(r => r.playerCount))).ToList() : new List<TypedLobbyInfo>();

    // Offline mode is connected with no server; it can't start while connected online.
    public static bool offlineMode
    {
        get => offline;
        set
        {
            if (value == offline) return;
            if (value && (online || connecting)) { Debug.LogError("Can't start offline mode while connected to the server."); return; }
            offline = value;
            room = null;
            player.ID = -1;
        }
    }

    // ---- connection and lobbies ----

    public static void ConnectUsingSettings(string gameVersion)
    {
        if (connected || connecting) return;
        connecting = true;
        Later(() =>
        {
            connecting = false;
            online = true;
            Send("OnConnectedToPhoton");
            ToMaster();
        });
    }

    // On the master server (after connecting or leaving a room): back into the lobby.
    static void ToMaster()
    {
        Send("OnConnectedToMaster");
        EnterLobby(lobby);
    }

    static void EnterLobby(TypedLobby typedLobby)
    {
        inLobby = true;
        lobby = typedLobby;
        Send("OnJoinedLobby");
        ShowRoomList();
    }

    public static void Disconnect()
    {
        if (!connected && !connecting) return;
        bool wasOffline = offline, wasInRoom = room != null;
        LeaveCurrentRoom();
        online = connecting = offline = inLobby = false;
        session++;
        Later(() =>
        {
            if (wasInRoom) Send("OnLeftRoom");
            Send("OnDisconnectedFromPhoton");
        }, wasOffline);
    }

    public static void JoinLobby(TypedLobby typedLobby)
    {
        if (!online) { Debug.LogError("JoinLobby failed: not connected to the server."); return; }
        Later(() => { if (room == null) EnterLobby(typedLobby); });
    }

    public static void LeaveLobby() => Later(() =>
    {
        if (!inLobby) return;
        inLobby = false;
        Send("OnLeftLobby");
    });

    static IEnumerable<Room> ListedRooms() => rooms.Where(r => r.lobby.Name == lobby.Name && r.open && r.visible);
    static string RoomListKey() => string.Join(";", ListedRooms().Select(r => $"{r.name}/{r.playerCount}/{r.maxPlayers}"));

    static void ShowRoomList()
    {
        shownList = RoomListKey();
        Send("OnReceivedRoomListUpdate");
    }

    public static RoomInfo[] GetRoomList() => inLobby ? ListedRooms().ToArray<RoomInfo>() : new RoomInfo[0];

    // ---- rooms ----

    static bool CanJoin(string operation)
    {
        if (room == null && connected) return true;
        Debug.LogError(operation + " failed: " + (room != null ? "already in a room." : "not connected."));
        return false;
    }

    static object[] Failure(short code, string message) => new object[] { code, message };

    static void Join(Room r, bool created)
    {
        inLobby = false;
        r.Add(player);
        room = r;
        if (created) Send("OnCreatedRoom");
        Send("OnJoinedRoom");
    }

    public static void CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (!CanJoin("CreateRoom")) return;
        var r = new Room(roomName, roomOptions ?? new RoomOptions(), typedLobby ?? lobby);
        if (offline) { Join(r, true); return; }
        Later(() =>
        {
            if (room != null) return;
            if (rooms.Any(x => x.name == roomName)) { Send("OnPhotonCreateRoomFailed", Failure(32766, "A game with this name exists already.")); return; }
            rooms.Add(r);
            Join(r, true);
        });
    }

    public static void JoinRoom(string roomName)
    {
        if (!CanJoin("JoinRoom")) return;
        if (offline) { Join(new Room(roomName, new RoomOptions(), lobby), false); return; }
        Later(() =>
        {
            if (room != null) return;
            var r = rooms.Find(x => x.name == roomName);
            object[] failure = r == null ? Failure(32758, "Game does not exist") : !r.open ? Failure(32764, "Game closed") : r.full ? Failure(32765, "Game full") : null;
            if (failure != null) Send("OnPhotonJoinRoomFailed", failure);
            else Join(r, false);
        });
    }

    public static void JoinRandomRoom()
    {
        if (!CanJoin("JoinRandomRoom")) return;
        if (offline) { Join(new Room("offline room", new RoomOptions(), lobby), false); return; }
        Later(() =>
        {
            if (room != null) return;
            var r = rooms.FirstOrDefault(x => x.lobby.Name == lobby.Name && x.open && x.visible && !x.full);
            if (r == null) Send("OnPhotonRandomJoinFailed", Failure(32760, "No match found"));
            else Join(r, false);
        });
    }

    public static void LeaveRoom()
    {
        if (room == null) return;
        LeaveCurrentRoom();
        Later(() =>
        {
            Send("OnLeftRoom");
            if (online) ToMaster();
        });
    }

    // Leaving: the networked objects go, the player's view IDs start again, the next player becomes master.
    static void LeaveCurrentRoom()
    {
        var r = room;
        if (r == null) return;
        foreach (var s in spawned) Object.Destroy(s.go);
        spawned.Clear();
        r.Remove(player);
        if (r.players.Count == 0) rooms.Remove(r);
        room = null;
        lastViewId.Remove(player.ID);
        player.ID = -1;
    }

    internal static PhotonPlayer Find(int id) => id == player.ID ? player : room?.players.Find(p => p.ID == id);

    // ---- objects ----

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        if (room == null) { Debug.LogError($"Failed to Instantiate prefab: {prefabName}. Client should be in a room."); return null; }
        return Spawn(prefabName, position, rotation, player.ID);
    }

    // A copy of the registered prefab whose PhotonViews get new IDs (owner * 1000 + n) and that owner, before Awake.
    internal static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, int owner)
    {
        if (!(Resources.Load(prefabName) is GameObject prefab)) { Debug.LogError($"Failed to Instantiate prefab: {prefabName}. It is not a registered prefab."); return null; }
        GameObject go = null;
        Engine.Build(() =>
        {
            go = (GameObject)Object.Instantiate(prefab, position, rotation);
            foreach (var v in go.GetComponentsInChildren<PhotonView>(true))
            {
                v.viewID = NewViewId(owner);
                v.ownerId = owner;
            }
        });
        spawned.Add((go, owner));
        return go;
    }

    internal static int NewViewId(int owner) => owner * 1000 + (lastViewId[owner] = lastViewId.GetValueOrDefault(owner) % 999 + 1);

    public static void Destroy(GameObject targetGo) => Object.Destroy(targetGo);

    public static void LoadLevel(string levelName) => Application.LoadLevel(levelName);

    // ---- RPCs ----

    internal static void Rpc(PhotonView view, string method, object target, object[] args)
    {
        args ??= new object[0];
        bool self = target is PhotonPlayer p ? p == player : target is PhotonTargets.All or PhotonTargets.AllBuffered || target is PhotonTargets.MasterClient && isMasterClient;
        bool onlySelf = target == player || target is PhotonTargets.MasterClient && isMasterClient;
        if (online && room != null && !onlySelf)
        {
            sent.Add(new PhotonServer.SentRpc(view.viewID, method, args, target));
        }
        if (self) Execute(view, method, args);
    }

    // Runs an RPC on every script of the view's object that has a [PunRPC] method of that name fitting the arguments.
    internal static void Execute(PhotonView view, string method, object[] args)
    {
        bool called = false;
        foreach (var mb in view.GetComponents<MonoBehaviour>())
            foreach (var m in Methods(mb.GetType(), method).Where(m => Attribute.IsDefined(m, typeof(PunRPC))))
            {
                if (!Fits(m, args)) continue;
                called = true;
                Engine.Invoke(mb, m, args);
                break;
            }
        if (!called)
            Debug.LogError($"PhotonView with ID {view.viewID} has no method \"{method}\" marked with [PunRPC] that takes ({string.Join(", ", args.Select(a => a?.GetType().Name ?? "null"))}).");
    }

    static bool Fits(MethodInfo m, object[] args)
    {
        var ps = m.GetParameters();
        if (ps.Length != args.Length) return false;
        for (int i = 0; i < args.Length; i++)
            if (args[i] == null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(args[i])) return false;
        return true;
    }

    static MethodInfo[] Methods(Type type, string name)
    {
        if (methods.TryGetValue((type, name), out var found)) return found;
        var list = new List<MethodInfo>();
        for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (m.Name == name && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
        return methods[(type, name)] = list.ToArray();
    }

    // ---- callbacks and the frame ----

    internal static void Later(Action action, bool now = false)
    {
        if (now || offline) { action(); return; }
        int s = session;
        queue.Add(() => { if (s == session) action(); });
    }

    internal static void Send(string method) => Send(method, Messages.NoValue);
    internal static void Send(string method, object value) => Messages.SendToAll(method, value);

    static void Frame()
    {
        var due = queue.ToList();
        queue.Clear();
        foreach (var action in due) action();
        if (inLobby && RoomListKey() != shownList) ShowRoomList();
        if (!online || room == null || Time.time < nextSerialize - 1e-4f) return;
        nextSerialize = Time.time + 1f / sendRateOnSerialize;
        foreach (var v in Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<PhotonView>()))
        {
            if (!v.isMine || v.synchronization == ViewSynchronization.Off) continue;
            Serialize(v, new PhotonStream(true));
        }
    }

    // Each observed component of the view writes to the stream or reads from it in turn.
    internal static void Serialize(PhotonView v, PhotonStream stream)
    {
        foreach (var c in v.ObservedComponents.OfType<MonoBehaviour>().Where(c => c != null))
        {
            var m = Methods(c.GetType(), "OnPhotonSerializeView").FirstOrDefault(x => x.GetParameters().Length == 2);
            if (m != null) Engine.Invoke(c, m, new object[] { stream, new PhotonMessageInfo() });
        }
    }
}
