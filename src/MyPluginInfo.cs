/*
 * Constants naming the plugin, which Plugin also uses as its Harmony ID.
 */
namespace Quariza.FontAPI
{
    public static class MyPluginInfo
    {
        public const string PLUGIN_GUID = "Quariza.FontAPI";
        public const string PLUGIN_NAME = "FontAPI";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}
