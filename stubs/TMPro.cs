// Stand-in for TextMeshPro: the font asset and the texts whose OnEnable the plug-in patches.
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : Object
    {
        public Material material;
        public Texture2D atlasTexture;
    }

    public class TMP_Text : MonoBehaviour
    {
        public TMP_FontAsset font;
        public Material fontMaterial;

        // There is no renderer here to rebuild.
        public void SetAllDirty() { }
    }

    public class TextMeshProUGUI : TMP_Text
    {
        protected void OnEnable() { }
    }

    public class TextMeshPro : TMP_Text
    {
        protected void OnEnable() { }
    }
}
