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

        static FontAPITests()
        {
            Host.transform.parent = new Transform();
            Host.AddComponent<Plugin>();
        }

        [Fact]
        public void StartDetachesHostAndPatchesBothTexts()
        {
            Assert.Same(Host, Plugin.Instance.gameObject);
            Assert.Null(Host.transform.parent);
            Assert.Equal(HideFlags.HideAndDontSave, Host.hideFlags);
            Assert.Equal(new[] { typeof(TextMeshProUGUI), typeof(TextMeshPro) },
                new Harmony(MyPluginInfo.PLUGIN_GUID).GetPatchedMethods().Select(m => m.DeclaringType));
        }
    }
}
