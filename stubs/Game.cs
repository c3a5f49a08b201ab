// Stand-ins for the game's own classes that the patches reach; the game itself is not rebuilt.
using System;
using System.Collections.Generic;
using Photon.Realtime;
using UnityEngine.UIElements;

namespace ToolClasses
{
    public class Singleton<T> where T : new()
    {
        public static T I { get; } = new T();
    }
}

namespace CG
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

public class SteamService
{
    public ulong LobbyID;
    public ulong GetCurrentLobbyID() => LobbyID;
}

public struct GUIDUnion
{
    public int A, B, C, D;
    public int[] AsIntArray() => new[] { A, B, C, D };
}

public class MatchmakingRoomSetup
{
    private SliderInt playerLimitInput;
    public MatchmakingRoomSetup(VisualElement root) { playerLimitInput = root.Q<SliderInt>(); }
}

public class PhotonService
{
    public Dictionary<string, RoomInfo> _cachedRoomList = new Dictionary<string, RoomInfo>();
    public RSG.Promise _createRoomPromise = new RSG.Promise();
    public TypedLobby _lobby = new TypedLobby();
    public void PhotonCreateRoom(bool publicRoom) => Console.WriteLine("Original PhotonCreateRoom ran, publicRoom: " + publicRoom);
}
