/*
 * Replaces PhotonService.PhotonCreateRoom with a prefix that creates the Photon room itself with
 * room for 8 players. It reads the service's private room cache, creation promise and lobby by
 * reflection, and names the room after the current Steam lobby ID. If that name is already cached,
 * it rejects the promise; otherwise it creates the room with six custom properties, all shown in
 * the lobby listing. Returning false means the game's own method never runs.
 */
using HarmonyLib;
using Photon.Pun;
using Photon.Realtime;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine.UIElements;
using BepInEx.Logging;

/// <summary>
/// Harmony Patch: Overrides PhotonCreateRoom method in PhotonService class.
/// 
/// Creates the Photon room named after the current Steam lobby, with the game's custom room properties,
/// and skips the original method.
/// </summary>
[HarmonyPatch(typeof(PhotonService), "PhotonCreateRoom")]
public static class PhotonNetworkCreateRoomPatch
{
    private static ManualLogSource logger;

    public static void InitializeLogger(ManualLogSource logSource)
    {
        logger = logSource;
    }

    [HarmonyPrefix]
    public static bool PhotonCreateRoomPrefix(bool publicRoom, PhotonService __instance)
    {
        var cachedRoomList = Traverse.Create(__instance).Field("_cachedRoomList").GetValue<Dictionary<string, RoomInfo>>();
        var createRoomPromise = Traverse.Create(__instance).Field("_createRoomPromise").GetValue<RSG.Promise>();

        string roomName = ToolClasses.Singleton<SteamService>.I.GetCurrentLobbyID().ToString();
        // A cached room with the same Steam lobby ID blocks creation, so the pending promise fails
        // instead.
        if (cachedRoomList.ContainsKey(roomName))
        {
            createRoomPromise.Reject(new System.Exception("Room already exists! " + roomName));
            return false;
        }
        // A PlayerTtl and EmptyRoomTtl of 0 mean Photon drops a disconnected player at once and
        // closes the room as soon as it is empty.
        RoomOptions roomOptions = new RoomOptions
        {
            IsVisible = publicRoom,
            MaxPlayers = 8,
            PlayerTtl = 0,
            EmptyRoomTtl = 0,
            CleanupCacheOnLeave = false
        };
        Hashtable customRoomProperties = new Hashtable
    {
        {
            "R_IH",
            true
        },
        {
            "R_Na",
            PhotonNetwork.NickName + " Room"
        },
        {
            "R_AR",
            0
        },
        {
            "R_Sy",
            default(GUIDUnion).AsIntArray()
        },
        {
            "R_Di",
            0
        },
        {
            "R_Sh",
            default(GUIDUnion).AsIntArray()
        }
    };
        roomOptions.CustomRoomProperties = customRoomProperties;
        // These keys match the six in customRoomProperties, so all of them appear in lobby room
        // listings.
        roomOptions.CustomRoomPropertiesForLobby = new string[6]
        {
        "R_IH",
        "R_Na",
        "R_AR",
        "R_Sy",
        "R_Di",
        "R_Sh"
        };
        roomOptions.PublishUserId = true;
        CG.Debug.Log("Creating PhotonNetwork room: " + roomName);
        PhotonNetwork.CreateRoom(roomName, roomOptions, Traverse.Create(__instance).Field("_lobby").GetValue<TypedLobby>());
        return false;
    }
}
