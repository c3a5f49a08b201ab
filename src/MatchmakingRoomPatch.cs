using HarmonyLib;
using UnityEngine.UIElements;
using BepInEx.Logging;

/// <summary>
/// Harmony Patch: Overrides Matchmaking Room UI SliderInt limits.
/// 
/// Sets the player limit slider to range from 1 to 8 players, with 8 as its value.
/// </summary>
[HarmonyPatch(typeof(MatchmakingRoomSetup), MethodType.Constructor, new[] { typeof(VisualElement) })]
public class MatchmakingRoomPatch
{
    private static ManualLogSource logger;

    public static void InitializeLogger(ManualLogSource logSource)
    {
        logger = logSource;
    }

    [HarmonyPostfix]
    public static void MatchmakingRoomSetupPostfix(MatchmakingRoomSetup __instance)
    {
        logger?.LogDebug("MatchmakingRoomSetup Constructor Postfix called");

        // A renamed or missing field gives null, and the null check leaves the slider unchanged.
        var playerLimitInput = Traverse.Create(__instance).Field("playerLimitInput").GetValue<SliderInt>();
        if (playerLimitInput != null)
        {
            // Bounds are set before the value, so 8 falls inside the new range and is not clamped
            // to the old high value.
            playerLimitInput.lowValue = 1;
            playerLimitInput.highValue = 8;
            playerLimitInput.value = 8;
        }
    }
}
