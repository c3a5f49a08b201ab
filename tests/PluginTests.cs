/*
 * Loads the plug-in once through its private Awake and keeps what it logs, then checks the Harmony
 * patches through the patched game classes. The slider tests run the patched MatchmakingRoomSetup
 * constructor. The room tests set the static nickname and Steam lobby id that the patched
 * PhotonCreateRoom reads. They then read back what CreateRoom stored in PhotonNetwork's static
 * fields, or the rejection kept on the promise.
 */
using System;
using System.IO;
using System.Reflection;
using DismantleAllStationsMod;
using HarmonyLib;
using Photon.Pun;
using Photon.Realtime;
using ToolClasses;
using UnityEngine.UIElements;
using Xunit;

public class PluginTests
{
    // Harmony's patches are process-wide, so the plug-in is loaded once, as the loader does.
    private static readonly string loadLog;

    static PluginTests()
    {
        var awake = typeof(Players8).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic);
        loadLog = Output(() => awake.Invoke(new Players8(), null));
    }

    /// <summary>
    /// Swaps Console.Out for a StringWriter and restores the old writer in finally, so later output
    /// is not lost even when the action throws; returns all text written meanwhile.
    /// </summary>
    private static string Output(Action action)
    {
        var writer = new StringWriter();
        var console = Console.Out;
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return writer.ToString();
    }

    [Fact]
    public void AwakeLogsAndAppliesBothPatches()
    {
        Assert.Contains("Initializing MorePlayers", loadLog);
        Assert.Contains("Harmony patches applied", loadLog);
        var setup = AccessTools.Constructor(typeof(MatchmakingRoomSetup), new[] { typeof(VisualElement) });
        var createRoom = AccessTools.Method(typeof(PhotonService), "PhotonCreateRoom");
        Assert.Single(Harmony.GetPatchInfo(setup).Postfixes);
        Assert.Single(Harmony.GetPatchInfo(createRoom).Prefixes);
    }

    [Fact]
    public void SetupWidensSliderToEight()
    {
        var slider = new SliderInt(1, 4) { value = 4 };
        var root = new VisualElement();
        root.Add(slider);
        new MatchmakingRoomSetup(root);
        // The slider starts at 1-4 with value 4; after the patched constructor, low stays 1 while
        // the high end and the value both become 8.
        Assert.Equal((1, 8, 8), (slider.lowValue, slider.highValue, slider.value));
    }

    [Fact]
    public void SetupWithoutSliderDoesNotThrow()
    {
        // With no slider under the root, Q returns null, and the postfix has to tolerate that.
        Assert.Null(Record.Exception(() => new MatchmakingRoomSetup(new VisualElement())));
    }

    [Fact]
    public void HostCreatesRoomNamedAfterLobby()
    {
        PhotonNetwork.NickName = "Alice";
        Singleton<SteamService>.I.LobbyID = 1001;
        var service = new PhotonService();
        var output = Output(() => service.PhotonCreateRoom(true));
        var options = PhotonNetwork.RoomOptions;
        // The room is named after the Steam lobby id, so 1001 becomes "1001".
        Assert.Equal("1001", PhotonNetwork.RoomName);
        Assert.Same(service._lobby, PhotonNetwork.Lobby);
        Assert.Equal((8, true, "Alice Room"), (options.MaxPlayers, options.IsVisible, options.CustomRoomProperties["R_Na"]));
        Assert.Equal(options.CustomRoomProperties.Keys, options.CustomRoomPropertiesForLobby);
        // The unpatched method prints a line containing Original, so its absence shows the prefix
        // skipped it.
        Assert.DoesNotContain("Original", output);
    }

    [Fact]
    public void HostRejectsListedRoom()
    {
        Singleton<SteamService>.I.LobbyID = 1002;
        // RoomName is static and would keep an earlier test's name, so it is cleared here; if it
        // stays null, CreateRoom was never reached.
        PhotonNetwork.RoomName = null;
        var service = new PhotonService();
        service._cachedRoomList.Add("1002", new RoomInfo());
        service.PhotonCreateRoom(false);
        Assert.Equal("Room already exists! 1002", service._createRoomPromise.Rejection.Message);
        Assert.Null(PhotonNetwork.RoomName);
    }
}
