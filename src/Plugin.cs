/*
 * BepInEx entry point that stores its instance and logger on Awake, keeps its GameObject hidden
 * across scenes, and applies the font patches under the plugin's GUID.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using UnityEngine;

namespace Quariza.FontAPI
{
    [BepInPlugin(MyPluginInfo.PLUGIN_GUID, MyPluginInfo.PLUGIN_NAME, MyPluginInfo.PLUGIN_VERSION)]
    public class Plugin : BaseUnityPlugin
    {
        private Harmony _harmony;

        public static Plugin Instance { get; private set; }
        /// <summary>
        /// Hides the inherited Logger so that static code in FontAPI and FontPatches can log.
        /// </summary>
        internal static new ManualLogSource Logger { get; private set; }

        private void Awake()
        {
            Instance = this;

            // The object is detached first because DontDestroyOnLoad only works on root
            // GameObjects.
            gameObject.transform.parent = null;
            gameObject.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(gameObject);

            Logger = base.Logger;
            _harmony = new Harmony(MyPluginInfo.PLUGIN_GUID);
            _harmony.PatchAll(typeof(FontPatches));

            Logger.LogInfo($"Plugin {MyPluginInfo.PLUGIN_NAME} v{MyPluginInfo.PLUGIN_VERSION} loaded successfully.");

            Logger.LogInfo("FontAPI Loaded. Waiting for mods to register fonts...");
        }
    }
}
