// Plays the host: the loader starts the plug-in, another mod sets a font, the game enables its text.
using System;
using Quariza.FontAPI;
using TMPro;
using UnityEngine;

// AddComponent sends Awake and, because a new GameObject starts active, OnEnable to the plug-in
// right away.
new GameObject("BepInEx_Manager").AddComponent<Plugin>();

var modFont = new TMP_FontAsset { name = "Mod Font", atlasTexture = new Texture2D { name = "Mod Atlas" } };
// The bundle returns the asset whose name field equals the given name; this mod font has an atlas
// but no material.
FontAPI.LoadAssetAndSet(new AssetBundle(modFont), "Mod Font");

var gameFont = new TMP_FontAsset
{
    name = "Game Font",
    material = new Material(new Shader { name = "TMP/Distance Field" }) { mainTexture = new Texture2D { name = "Game Atlas" } }
};
foreach (TMP_Text text in new[] { Enable<TextMeshProUGUI>("UI text"), Enable<TextMeshPro>("World text") })
{
    Material material = text.fontMaterial;
    Console.WriteLine($"{text.gameObject.name}: font {text.font.name}, shader {material.shader.name}, texture {material.mainTexture.name}");
}

TMP_Text Enable<T>(string name) where T : TMP_Text, new()
{
    var gameObject = new GameObject(name);
    // Deactivating first holds OnEnable back until the font is set; on an active object
    // AddComponent would send it while font is still null.
    gameObject.SetActive(false);
    T text = gameObject.AddComponent<T>();
    text.font = gameFont;
    gameObject.SetActive(true);
    return text;
}
