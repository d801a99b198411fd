// Stand-in for Photon PUN classic's rooms, lobbies and players (RoomInfo, Room, RoomOptions, TypedLobby, LobbyType,
// TypedLobbyInfo, PhotonPlayer), as the in-process server of PhotonNetwork holds them.
using System.Collections.Generic;
using System.Linq;

public class PhotonPlayer
{
    public int ID { get; internal set; }
}

public class RoomInfo
{
    internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    public string name { get; internal set; }
    public int maxPlayers { get; internal set; }
    public int playerCount => players.Count;
}

public class Room : RoomInfo
{
    internal readonly TypedLobby lobby;
    internal int masterId, nextActor = 1;
    public bool open { get; set; }
    public bool visible { get; set; }

    internal Room(string name, RoomOptions options, TypedLobby lobby)
    {
        this.name = name;
        this.lobby = lobby;
        maxPlayers = options.maxPlayers;
        open = options.isOpen;
        visible = options.isVisible;
    }

    internal bool full => maxPlayers > 0 && playerCount >= maxPlayers;

    // A player joins: the next actor number is its ID; the first one in is the master client.
    internal void Add(PhotonPlayer p)
    {
        p.ID = nextActor++;
        if (players.Count == 0) masterId = p.ID;
        players.Add(p);
    }

    internal void Remove(PhotonPlayer p)
    {
        players.Remove(p);
        if (masterId == p.ID && players.Count > 0) masterId = players.Min(x => x.ID);
    }
}

public class RoomOptions
{
    public bool isOpen = true;
    public bool isVisible = true;
    public byte maxPlayers;
}

public enum LobbyType { Default }

public class TypedLobby
{
    public string Name;
    /// <summary>
    /// The lobby type is dropped in this stub, unlike PUN, whose TypedLobby keeps it in Type.
    /// </summary>
    public TypedLobby(string name, LobbyType type) { Name = name; }
}

public class TypedLobbyInfo : TypedLobby
{
    public int PlayerCount;
    internal TypedLobbyInfo(string name, int playerCount) : base(name, LobbyType.Default) { PlayerCount = playerCount; }
}
