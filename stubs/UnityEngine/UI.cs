// Stand-in for Unity's UI, events and scene loading (not the engine): what the scripts use of them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToList()) call();
        }

        /// <summary>A copy whose listeners on objects of a copied hierarchy call their copies.</summary>
        internal UnityEvent Remap(Dictionary<Object, Object> map)
        {
            UnityEvent copy = (UnityEvent)MemberwiseClone();
            copy.listeners = listeners.Select(l => l.Target is Object o && map.TryGetValue(o, out Object m)
                ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), m, l.Method) : l).ToList();
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public Image image;
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene changes at the end of the frame; a name not in the build throws.</summary>
        public static void LoadScene(string name) { Engine.LoadScene(name); }
    }
}
