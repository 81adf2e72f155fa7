/*
 * Runs after each TextMeshPro UI or world text component is enabled and moves it onto the
 * registered replacement font. If the replacement lacks a shader or material, it first borrows one
 * from the component's existing game font.
 */
using HarmonyLib;
using TMPro;
using UnityEngine;

namespace Quariza.FontAPI
{
    public static class FontPatches
    {
        [HarmonyPatch(typeof(TextMeshProUGUI), "OnEnable"), HarmonyPostfix]
        public static void PatchUI(TextMeshProUGUI __instance) => ApplyReplacement(__instance);

        [HarmonyPatch(typeof(TextMeshPro), "OnEnable"), HarmonyPostfix]
        public static void PatchWorld(TextMeshPro __instance) => ApplyReplacement(__instance);

        private static void ApplyReplacement(TMP_Text textObj)
        {
            TMP_FontAsset replacement = FontAPI.CurrentReplacement;
            if (replacement == null || textObj == null) return;

            // The first enabled text whose font differs from the replacement supplies the shader,
            // and later calls skip this because ValidGameShader is then set.
            if (FontAPI.ValidGameShader == null && textObj.font != null && textObj.font != replacement)
            {
                if (textObj.font.material != null)
                {
                    FontAPI.ValidGameShader = textObj.font.material.shader;
                    Plugin.Logger.LogInfo($"Harvested valid shader: {FontAPI.ValidGameShader.name}");
                    FontAPI.ApplyShaderFix(replacement);
                }
            }

            // A replacement without a material gets a copy of the game font's material pointed at
            // its own atlas, and that material's shader becomes the valid one.
            if (replacement.material == null && textObj.font != null && textObj.font.material != null)
            {
                Material newMat = new Material(textObj.font.material);
                newMat.mainTexture = replacement.atlasTexture;
                replacement.material = newMat;
                FontAPI.ValidGameShader = newMat.shader;
            }

            // Only components not yet on the replacement are changed, and SetAllDirty makes them
            // rebuild with the new font and material.
            if (textObj.font != replacement)
            {
                textObj.font = replacement;
                if (replacement.material != null)
                {
                    textObj.fontMaterial = replacement.material;
                }
                textObj.SetAllDirty();
            }
        }
    }
}
