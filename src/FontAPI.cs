/*
 * Stores the single replacement TextMeshPro font that other mods register, and keeps it alive
 * across scene loads. Once a shader has been taken from one of the game's own fonts, it moves the
 * font's material onto that shader. The patches read this state whenever a text component is
 * enabled.
 */
using TMPro;
using UnityEngine;

namespace Quariza.FontAPI
{
    public static class FontAPI
    {
        internal static TMP_FontAsset CurrentReplacement { get; private set; }
        /// <summary>
        /// Stays null until a patch copies it from a game font, and until then SetFont skips the
        /// shader fix.
        /// </summary>
        internal static Shader ValidGameShader;

        public static void SetFont(TMP_FontAsset font)
        {
            if (font == null)
            {
                Plugin.Logger.LogError("You can not set 'Null' as Font.");
                return;
            }

            // Stops the asset from being destroyed on a scene load while it is still the active
            // replacement.
            Object.DontDestroyOnLoad(font);

            CurrentReplacement = font;

            if (ValidGameShader != null)
            {
                ApplyShaderFix(CurrentReplacement);
            }

            Plugin.Logger.LogInfo($"Active font set to {font.name}");
        }

        public static void LoadAssetAndSet(AssetBundle bundle, string assetName)
        {
            if (bundle == null) return;
            // If the asset is missing, the current replacement stays as it is and nothing is
            // logged.
            TMP_FontAsset font = bundle.LoadAsset<TMP_FontAsset>(assetName);
            if (font != null) SetFont(font);
        }

        internal static void ApplyShaderFix(TMP_FontAsset font)
        {
            if (ValidGameShader == null || font == null) return;
            if (font.material == null) return;

            if (font.material.shader != ValidGameShader)
            {
                font.material.shader = ValidGameShader;
                font.material.mainTexture = font.atlasTexture;
            }
        }
    }
}
