using BepInEx;
using HarmonyLib;
using BepInEx.Logging;

namespace DismantleAllStationsMod
{
    /// <summary>
    /// BepInEx Mod Class, initializes mod, logger and applies Harmony patches.
    /// </summary>
    [BepInPlugin("com.Dalsator.VoidCrew_MorePlayers", "MorePlayers", "1.0.1")]
    public class Players8 : BaseUnityPlugin
    {
        /// <summary>
        /// Create Harmony instance.
        /// </summary>
        private Harmony harmony;

        private static ManualLogSource modLogger;

        // Awake is called when the mod is loaded.
        private void Awake()
        {
            // The static logger is set before any patch is applied, so prefixes and postfixes
            // never run with a null logger.
            modLogger = Logger;

            // Initialize loggers for all Patch Postfixes requiring Log output.
            PhotonNetworkCreateRoomPatch.InitializeLogger(modLogger);

            // Initialize loggers for all Patch Postfixes requiring Log output.
            MatchmakingRoomPatch.InitializeLogger(modLogger);

            // Log mod loading message
            modLogger.LogInfo("Initializing MorePlayers");

            // Apply the Harmony patches of each patch class
            harmony = new Harmony("com.Dalsator.VoidCrew_MorePlayers");
            // Each patch class is patched on its own, so classes outside these two are never
            // patched by this call.
            harmony.PatchAll(typeof(PhotonNetworkCreateRoomPatch));
            harmony.PatchAll(typeof(MatchmakingRoomPatch));

            // Reached only if both PatchAll calls finish without throwing.
            modLogger.LogInfo("Harmony patches applied");
        }
    }
}
