// Does the loader's and the game's part: loads the plug-in, builds a room setup, hosts a room.
// Arguments: nickname, Steam lobby id, public or private, then any room names already listed.
using System;
using System.Linq;
using System.Reflection;
using DismantleAllStationsMod;
using Photon.Pun;
using Photon.Realtime;
using ToolClasses;
using UnityEngine.UIElements;

var plugin = new Players8();
typeof(Players8).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);

var slider = new SliderInt(1, 4) { value = 4 };
var root = new VisualElement();
root.Add(slider);
Console.WriteLine($"Slider before: {slider.lowValue}-{slider.highValue}, value {slider.value}");
new MatchmakingRoomSetup(root);
Console.WriteLine($"Slider after: {slider.lowValue}-{slider.highValue}, value {slider.value}");

PhotonNetwork.NickName = args[0];
Singleton<SteamService>.I.LobbyID = ulong.Parse(args[1]);
var service = new PhotonService();
foreach (var name in args.Skip(3))
{
    service._cachedRoomList.Add(name, new RoomInfo());
}
service.PhotonCreateRoom(args[2] == "public");
var options = PhotonNetwork.RoomOptions;
Console.WriteLine(service._createRoomPromise.Rejection != null
    ? "Rejected: " + service._createRoomPromise.Rejection.Message
    : $"Room asked: {PhotonNetwork.RoomName}, MaxPlayers {options.MaxPlayers}, IsVisible {options.IsVisible}, "
        + $"R_Na \"{options.CustomRoomProperties["R_Na"]}\", in the service's lobby: {PhotonNetwork.Lobby == service._lobby}");
