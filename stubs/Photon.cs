// Stand-ins for the Photon client and its cloud: CreateRoom keeps what it was asked, so a caller can read it back.
using System.Collections.Generic;
using Photon.Realtime;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object> { }
}

namespace Photon.Realtime
{
    public class RoomInfo { }

    public class TypedLobby { }

    public class RoomOptions
    {
        public bool IsVisible, CleanupCacheOnLeave, PublishUserId;
        public int MaxPlayers, PlayerTtl, EmptyRoomTtl;
        public ExitGames.Client.Photon.Hashtable CustomRoomProperties;
        public string[] CustomRoomPropertiesForLobby;
    }
}

namespace Photon.Pun
{
    public static class PhotonNetwork
    {
        public static string NickName, RoomName;
        public static RoomOptions RoomOptions;
        public static TypedLobby Lobby;

        public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
        {
            RoomName = roomName;
            RoomOptions = roomOptions;
            Lobby = typedLobby;
            return true;
        }
    }
}
