// Stand-in for the Unity engine: the members the plug-in calls, and Awake and OnEnable called by name
// as the engine calls them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None, HideAndDontSave }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;

        // There are no scene loads here.
        public static void DontDestroyOnLoad(Object target) { }
    }

    public class Shader : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;

        public Material(Shader shader) => this.shader = shader;
        /// <summary>
        /// Copies only the shader and main texture, whereas Unity's Material(Material) copies every
        /// property of the source.
        /// </summary>
        public Material(Material source) : this(source.shader) => mainTexture = source.mainTexture;
    }

    public class Transform
    {
        public Transform parent;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        public readonly Transform transform = new Transform();
        private readonly List<Component> _components = new List<Component>();
        private bool _active = true;

        public GameObject(string name) => this.name = name;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            _components.Add(component);
            Send(component, "Awake");
            if (_active) Send(component, "OnEnable");
            return component;
        }

        /// <summary>
        /// Deactivating only clears the flag here; Unity would also call OnDisable on the
        /// components.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value && !_active) _components.ForEach(c => Send(c, "OnEnable"));
            _active = value;
        }

        private static void Send(Component component, string message) => component.GetType()
            .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
    }

    public class AssetBundle
    {
        private readonly Object[] _assets;

        public AssetBundle(params Object[] assets) => _assets = assets;

        public T LoadAsset<T>(string name) where T : Object => _assets.OfType<T>().FirstOrDefault(a => a.name == name);
    }
}
