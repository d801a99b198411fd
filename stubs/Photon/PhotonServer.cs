// Host side of the Photon stand-in (not part of PUN): what the other players on the in-process server do, so that
// a test or the example can run joins, leaves, RPCs and views' data between players on one machine. What they cause
// reaches the local player as the server's messages do: callbacks on the next frame; received RPCs, views' data and
// instantiations at once.
using System.Collections.Generic;
using UnityEngine;

public static class PhotonServer
{
    // An RPC as sent to the server; target is a PhotonTargets or a PhotonPlayer.
    public record SentRpc(int viewID, string method, object[] args, object target);

    // The RPCs the local player sent to other players (what they would receive), oldest first.
    public static List<SentRpc> SentRPCs => PhotonNetwork.sent;

    // Creates a room in a lobby (the default lobby "" when none) with a remote player in it, its master client; it
    // shows in that lobby's room list while open and visible. Returns that player.
    public static PhotonPlayer CreateRoom(string name, RoomOptions options = null, TypedLobby lobby = null)
    {
        var room = new Room(name, options ?? new RoomOptions(), lobby ?? new TypedLobby("", LobbyType.Default));
        PhotonNetwork.rooms.Add(room);
        var player = new PhotonPlayer();
        room.Add(player);
        return player;
    }

    // A remote player joins the local player's room: the local player gets OnPhotonPlayerConnected(player).
    public static PhotonPlayer AddPlayer()
    {
        var player = new PhotonPlayer();
        PhotonNetwork.room.Add(player);
        PhotonNetwork.Later(() => PhotonNetwork.Send("OnPhotonPlayerConnected", player));
        return player;
    }

    // A remote player leaves its room. In the local player's room its objects are destroyed and the local player
    // gets OnPhotonPlayerDisconnected(player), then OnMasterClientSwitched(newMaster) if it was the master.
    public static void RemovePlayer(PhotonPlayer player)
    {
        var room = PhotonNetwork.rooms.Find(r => r.players.Contains(player));
        bool wasMaster = room.masterId == player.ID;
        room.Remove(player);
        if (room.players.Count == 0) PhotonNetwork.rooms.Remove(room);
        if (room != PhotonNetwork.room) return;
        foreach (var s in PhotonNetwork.spawned)
            if (s.creator == player.ID) Object.Destroy(s.go);
        PhotonNetwork.Later(() =>
        {
            PhotonNetwork.Send("OnPhotonPlayerDisconnected", player);
            if (wasMaster) PhotonNetwork.Send("OnMasterClientSwitched", PhotonNetwork.Find(room.masterId));
        });
    }

    // A remote player's RPC on a view, run locally as a received one.
    public static void ReceiveRPC(PhotonView view, string method, params object[] args) =>
        PhotonNetwork.Execute(view, method, args);

    // A remote player's serialized values for a view it owns: the view's observed components read them in turn, as
    // their OnPhotonSerializeView does with a received PhotonStream.
    public static void Serialize(PhotonView view, params object[] values) =>
        PhotonNetwork.Serialize(view, new PhotonStream(false, values));

    // A remote player's PhotonNetwork.Instantiate: the local copy is owned by that player (isMine false).
    public static GameObject Instantiate(PhotonPlayer owner, string prefabName, Vector3 position, Quaternion rotation) =>
        PhotonNetwork.Spawn(prefabName, position, rotation, owner.ID);
}
