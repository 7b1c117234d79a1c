// Stand-in for Photon PUN classic's client API (global namespace) over a game server that lives in
// the same process: one local client (player ID 1, the master client), rooms with custom properties,
// RPCs run at once on the view's scripts, and callbacks sent by name to every script of the scene.
// STANDIN_SERVER_DOWN=1: the server can't be reached. AddRemotePlayer/RemoveRemotePlayer let a test
// bring another player into the room and take it out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ExitGames.Client.Photon;
using UnityEngine;

/// <summary>
/// Every call queues its outcome with Host.Later, so the room list, the room and the local player
/// change, and the callbacks are broadcast, only when the next Host.Frame runs.
/// </summary>
public enum PhotonTargets { All, Others, MasterClient }

public enum DisconnectCause { ExceptionOnConnect }

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute { }

public class PhotonPlayer
{
    public int ID { get; }
    public string NickName { get; set; }
    public bool IsLocal { get; }
    public bool IsMasterClient => PhotonNetwork.room != null && PhotonNetwork.room.players.FirstOrDefault() == this;

    internal PhotonPlayer(int id, bool local) { ID = id; IsLocal = local; }
}

public class RoomInfo
{
    public string Name { get; internal set; }
    public bool IsOpen { get; set; } = true;
    public bool IsVisible { get; set; } = true;
    public int PlayerCount => players.Count;
    public byte MaxPlayers { get; internal set; }
    public Hashtable CustomProperties { get; internal set; } = new Hashtable();
    internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    internal int lastId; // a room numbers its players in the order they come, and never twice
}

public class Room : RoomInfo { }

public class RoomOptions
{
    public byte MaxPlayers { get; set; }
    public Hashtable CustomRoomProperties { get; set; }
    public string[] CustomRoomPropertiesForLobby { get; set; }
}

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}

public static class PhotonNetwork
{
    static readonly List<Room> rooms = new List<Room>();
    static int nextId;

    public static PhotonPlayer player { get; private set; } = new PhotonPlayer(1, true);
    public static string playerName { get => player.NickName; set => player.NickName = value; }
    public static Room room { get; private set; }
    public static bool isMasterClient => player.IsMasterClient;

    internal static void ResetStandIn()
    {
        rooms.Clear();
        room = null;
        player = new PhotonPlayer(1, true) { NickName = player.NickName };
        nextId = 1;
    }

    public static bool ConnectUsingSettings(string gameVersion)
    {
        Host.Later(() =>
        {
            if (Environment.GetEnvironmentVariable("STANDIN_SERVER_DOWN") == "1")
            {
                Host.Broadcast("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
                return;
            }
            Host.Broadcast("OnConnectedToPhoton");
            Host.Broadcast("OnConnectedToMaster");
            Host.Broadcast("OnJoinedLobby");
        });
        return true;
    }

    public static bool JoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers)
    {
        // CustomRoomPropertiesForLobby is never read, so any custom property set at creation can
        // match here; Photon matches a random join only on the properties listed for the lobby.
        Room match = rooms.FirstOrDefault(r => r.IsOpen && r.IsVisible && r.PlayerCount < r.MaxPlayers
            && (expectedMaxPlayers == 0 || r.MaxPlayers == expectedMaxPlayers)
            && (expectedCustomRoomProperties ?? new Hashtable()).All(p => r.CustomProperties.TryGetValue(p.Key, out object v) && Equals(v, p.Value)));
        Host.Later(() =>
        {
            if (match == null) { Host.Broadcast("OnPhotonRandomJoinFailed", (object)new object[] { (short)32760, "No match found" }); return; }
            Enter(match);
            Host.Broadcast("OnJoinedRoom");
        });
        return true;
    }

    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        Room r = new Room
        {
            Name = roomName ?? Guid.NewGuid().ToString(),
            MaxPlayers = roomOptions.MaxPlayers,
            CustomProperties = roomOptions.CustomRoomProperties ?? new Hashtable()
        };
        Host.Later(() =>
        {
            if (rooms.Any(k => k.Name == r.Name)) { Host.Broadcast("OnPhotonCreateRoomFailed", (object)new object[] { (short)32766, "Game already exists" }); return; }
            rooms.Add(r);
            Enter(r);
            Host.Broadcast("OnCreatedRoom");
            Host.Broadcast("OnJoinedRoom");
        });
        return true;
    }

    static void Enter(Room r)
    {
        player = new PhotonPlayer(++r.lastId, true) { NickName = player.NickName };
        r.players.Add(player);
        room = r;
    }

    public static void Disconnect()
    {
        Host.Later(() =>
        {
            if (room != null)
            {
                room.players.Remove(player);
                if (room.PlayerCount == 0) rooms.Remove(room);
                room = null;
                Host.Broadcast("OnLeftRoom");
            }
                Host.Broadcast("OnDisconnectedFromPhoton");
        });
    }

    public static RoomInfo[] GetRoomList() => rooms.Where(r => r.IsVisible).ToArray<RoomInfo>();

    /// <summary>
    /// Group and data are ignored and the prefab comes from Host.prefabs; PUN refuses this call
    /// unless the local player is the master client, which this one never checks.
    /// </summary>
    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data) =>
        UnityEngine.Object.Instantiate(Host.prefabs[prefabName], position, rotation);

    /// <summary>For tests: another player joins the local player's room.</summary>
    public static PhotonPlayer AddRemotePlayer(string nickName)
    {
        PhotonPlayer p = new PhotonPlayer(++room.lastId, false) { NickName = nickName };
        room.players.Add(p);
        Host.Broadcast("OnPhotonPlayerConnected", p);
        return p;
    }

    /// <summary>For tests: that player leaves the room.</summary>
    public static void RemoveRemotePlayer(PhotonPlayer p)
    {
        room.players.Remove(p);
        Host.Broadcast("OnPhotonPlayerDisconnected", p);
    }
}

/// <summary>RPCs go to the one local client: every target but Others runs the method at once.</summary>
public class PhotonView : MonoBehaviour
{
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        // A MasterClient target runs here even when the local player is not the master client; PUN
        // would send it to that other player only.
        if (target == PhotonTargets.Others) return;
        parameters = parameters ?? new object[0];
        foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour>().ToList())
        {
            MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(k => k.Name == methodName && k.GetCustomAttribute<PunRPC>() != null && k.GetParameters().Length == parameters.Length);
            if (m == null) continue;
            object r = m.Invoke(b, parameters);
            if (r is System.Collections.IEnumerator e) b.StartCoroutine(e);
        }
    }
}
