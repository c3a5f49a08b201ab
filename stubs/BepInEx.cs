// Stand-ins for what the BepInEx loader hands a plug-in; the loader itself is not rebuilt.
using System;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// Arguments are dropped here; BepInEx keeps GUID, name and version on the attribute.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version) { }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
        protected ManualLogSource Logger { get; }
        protected BaseUnityPlugin() { Logger = new ManualLogSource(GetType().Name); }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        private readonly string sourceName;
        public ManualLogSource(string sourceName) { this.sourceName = sourceName; }
        public void LogInfo(object data) => Console.WriteLine($"[Info:{sourceName}] {data}");
        public void LogDebug(object data) => Console.WriteLine($"[Debug:{sourceName}] {data}");
    }
}
