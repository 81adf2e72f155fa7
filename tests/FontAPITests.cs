/*
 * Tests the font-replacement plug-in through the engine stubs: the static constructor attaches it
 * to one host, and each test builds fonts and enables text objects so the patched OnEnable runs.
 * Font makes an asset with an atlas and, unless the shader is null, a material on that shader,
 * while Enable assigns the font before activation. Because the replacement and the game shader
 * carry over between tests, each test sets its own font and some clear ValidGameShader first.
 */
using System.Linq;
using HarmonyLib;
using TMPro;
using UnityEngine;
using Xunit;

namespace Quariza.FontAPI.Tests
{
    // FontAPI keeps its font and shader for the process, so the tests share one class and run in turn.
    public class FontAPITests
    {
        private static readonly GameObject Host = new GameObject("Host");
        /// <summary>
        /// The shader that game fonts carry, which tests expect to be copied onto replacement
        /// fonts.
        /// </summary>
        private static readonly Shader GameShader = new Shader();

        static FontAPITests()
        {
            // A parent is given so the first test can see the plug-in clear it.
            Host.transform.parent = new Transform();
            Host.AddComponent<Plugin>();
        }

        private static TMP_FontAsset Font(Shader shader) =>
            new TMP_FontAsset { name = "Font", atlasTexture = new Texture2D(), material = shader == null ? null : new Material(shader) };

        private static TMP_Text Enable<T>(TMP_FontAsset font) where T : TMP_Text, new()
        {
            var gameObject = new GameObject("Text");
            // Inactive first, so the patched OnEnable runs only once the font below is assigned.
            gameObject.SetActive(false);
            T text = gameObject.AddComponent<T>();
            text.font = font;
            gameObject.SetActive(true);
            return text;
        }

        [Fact]
        public void StartDetachesHostAndPatchesBothTexts()
        {
            Assert.Same(Host, Plugin.Instance.gameObject);
            Assert.Null(Host.transform.parent);
            Assert.Equal(HideFlags.HideAndDontSave, Host.hideFlags);
            // Equal compares the sequences in order, so the UI text must be patched before the
            // world text.
            Assert.Equal(new[] { typeof(TextMeshProUGUI), typeof(TextMeshPro) },
                new Harmony(MyPluginInfo.PLUGIN_GUID).GetPatchedMethods().Select(m => m.DeclaringType));
        }

        [Fact]
        public void SetFontReachesTextsAndIgnoresNull()
        {
            TMP_FontAsset font = Font(GameShader);
            FontAPI.SetFont(font);
            // A null font is ignored, so the earlier font stays the replacement, as the asserts
            // check.
            FontAPI.SetFont(null);
            TMP_Text text = Enable<TextMeshProUGUI>(Font(GameShader));
            Assert.Same(font, text.font);
            // The text takes the replacement's own material, not a copy.
            Assert.Same(font.material, text.fontMaterial);
        }

        [Fact]
        public void LoadAssetAndSetTakesOnlyTheNamedFont()
        {
            TMP_FontAsset first = Font(GameShader), wanted = Font(GameShader);
            FontAPI.SetFont(first);
            // Neither a null bundle nor a name with no match (FirstOrDefault gives null) changes
            // the replacement.
            FontAPI.LoadAssetAndSet(null, "Font");
            FontAPI.LoadAssetAndSet(new AssetBundle(wanted), "Missing");
            Assert.Same(first, FontAPI.CurrentReplacement);
            FontAPI.LoadAssetAndSet(new AssetBundle(wanted), "Font");
            Assert.Same(wanted, FontAPI.CurrentReplacement);
        }

        [Fact]
        public void EnabledTextsTakeReplacementWithGameShader()
        {
            // Cleared so the game shader has to come from the texts enabled in this test.
            FontAPI.ValidGameShader = null;
            TMP_FontAsset font = Font(new Shader());
            FontAPI.SetFont(font);
            foreach (TMP_Text text in new[] { Enable<TextMeshProUGUI>(Font(GameShader)), Enable<TextMeshPro>(Font(GameShader)) })
            {
                Assert.Same(font, text.font);
                Assert.Same(font.material, text.fontMaterial);
            }
            // The replacement's foreign shader was swapped for the game's, and its atlas became
            // the main texture.
            Assert.Same(GameShader, font.material.shader);
            Assert.Same(font.atlasTexture, font.material.mainTexture);
        }

        [Fact]
        public void FontWithoutMaterialGetsCopyOfGameMaterial()
        {
            // A null shader yields a font with no material at all.
            TMP_FontAsset font = Font(null);
            FontAPI.SetFont(font);
            TMP_Text text = Enable<TextMeshPro>(Font(GameShader));
            Assert.Same(GameShader, font.material.shader);
            Assert.Same(font.atlasTexture, font.material.mainTexture);
            Assert.Same(font.material, text.fontMaterial);
        }

        [Fact]
        public void ShaderIsTakenOnceFromGameFontAndFixesLaterFonts()
        {
            FontAPI.ValidGameShader = null;
            TMP_FontAsset font = Font(new Shader());
            FontAPI.SetFont(font);
            // A text already showing the replacement gives no game shader, so ValidGameShader
            // stays null.
            Enable<TextMeshProUGUI>(font);
            Assert.Null(FontAPI.ValidGameShader);
            Enable<TextMeshProUGUI>(Font(GameShader));
            Enable<TextMeshProUGUI>(Font(new Shader()));
            // The first game font set it; the later text with another shader did not overwrite it.
            Assert.Same(GameShader, FontAPI.ValidGameShader);
            TMP_FontAsset later = Font(new Shader());
            FontAPI.SetFont(later);
            // Once the game shader is known, SetFont corrects a new font's shader at once, with no
            // text enabled.
            Assert.Same(GameShader, later.material.shader);
        }
    }
}
