// Stand-in for the BepInEx loader's plug-in types and its console log.
using System;
using System.Reflection;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public readonly string Name;

        /// <summary>
        /// Keeps only the name and drops guid and version, unlike BepInEx, whose attribute also
        /// keeps GUID and Version.
        /// </summary>
        public BepInPlugin(string guid, string name, string version) => Name = name;
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        protected ManualLogSource Logger { get; }

        protected BaseUnityPlugin() => Logger = new ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>().Name);
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        private readonly string _sourceName;

        public ManualLogSource(string sourceName) => _sourceName = sourceName;

        public void LogInfo(object data) => Console.WriteLine($"[Info: {_sourceName}] {data}");
        public void LogError(object data) => Console.WriteLine($"[Error: {_sourceName}] {data}");
    }
}
