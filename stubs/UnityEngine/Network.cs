// Stand-in for Unity's legacy networking (Network, MasterServer, HostData): an in-process master server
// whose host list holds the games registered in this process; nothing leaves the process, whatever
// address and port the code sets. LegacyServer (not part of Unity) is what the other machines do.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine
{
    public enum MasterServerEvent { HostListReceived }

    public struct NetworkPlayer { }

    public class HostData
    {
        public string gameName;
        public int connectedPlayers;
        public int playerLimit;
        internal string gameType;
    }

    public static class MasterServer
    {
        public static string ipAddress;
        public static int port;
        internal static readonly List<HostData> hosts = new List<HostData>();
        internal static HostData registered;
        static HostData[] received = new HostData[0];

        static MasterServer() => Engine.Resetting += () => { hosts.Clear(); registered = null; received = new HostData[0]; };

        public static void RegisterHost(string gameTypeName, string gameName)
        {
            if (!Network.server) { Debug.LogError("It's not possible to register a host until it is running."); return; }
            UnregisterHost();
            registered = new HostData { gameType = gameTypeName, gameName = gameName, connectedPlayers = 1, playerLimit = Network.maxConnections + 1 };
            hosts.Add(registered);
        }

        public static void UnregisterHost()
        {
            hosts.Remove(registered);
            registered = null;
        }

        public static void RequestHostList(string gameTypeName)
        {
            var list = hosts.Where(h => h.gameType == gameTypeName).ToArray();
            Engine.After(0, () =>
            {
                received = list;
                Messages.SendToAll("OnMasterServerEvent", MasterServerEvent.HostListReceived);
            });
        }

        public static HostData[] PollHostList() => received;
    }

    public static class Network
    {
        public static string natFacilitatorIP;
        public static int natFacilitatorPort;
        internal static bool server;
        internal static int maxConnections;
        static HostData joined;
        internal static readonly List<NetworkPlayer> clients = new List<NetworkPlayer>();

        static Network() => Engine.Resetting += () => { server = false; joined = null; clients.Clear(); };

        public static bool isClient => joined != null;
        // Clients of this process's server: the other machines that LegacyServer connects.
        public static NetworkPlayer[] connections => clients.ToArray();

        public static void InitializeServer(int connections, int listenPort, bool useNat)
        {
            server = true;
            maxConnections = connections;
        }

        public static void Connect(HostData host) => Connect(host, "");
        public static void Connect(HostData host, string password)
        {
            if (server || isClient || !MasterServer.hosts.Contains(host)) { Debug.LogError("Failed to connect to the host"); return; }
            joined = host;
            host.connectedPlayers++;
            Messages.SendToAll("OnConnectedToServer", Messages.NoValue);
        }

        public static void Disconnect()
        {
            if (!server && !isClient) return;
            Messages.SendToAll("OnDisconnectedFromServer", Messages.NoValue);
            if (joined != null) joined.connectedPlayers--;
            server = false;
            joined = null;
            clients.Clear();
        }

        public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) =>
            Object.Instantiate(prefab, position, rotation);
    }
}

// Host side of the legacy Network stand-in (not part of Unity): what the other machines do, so that a test or the
// example can host a game for the local player to join, or join the local player's server.
public static class LegacyServer
{
    // Another machine's game on the master server, one player in it and room for one more.
    public static void Host(string gameTypeName, string gameName) =>
        MasterServer.hosts.Add(new HostData { gameType = gameTypeName, gameName = gameName, connectedPlayers = 1, playerLimit = 2 });

    // Another machine connects to the local server: it counts in Network.connections, and the server gets
    // OnPlayerConnected on the next frame.
    public static void Connect()
    {
        Network.clients.Add(new NetworkPlayer());
        Engine.After(0, () => Messages.SendToAll("OnPlayerConnected", Messages.NoValue));
    }
}
