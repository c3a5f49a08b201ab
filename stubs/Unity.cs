// Stand-ins for the Unity engine types the plug-in touches; Unity itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour { }
}

namespace UnityEngine.UIElements
{
    public class VisualElement
    {
        private readonly List<VisualElement> children = new List<VisualElement>();
        public void Add(VisualElement child) => children.Add(child);
        /// <summary>
        /// Only direct children are searched here; Unity's Q searches all descendants.
        /// </summary>
        public T Q<T>() where T : VisualElement => children.OfType<T>().FirstOrDefault();
    }

    public class SliderInt : VisualElement
    {
        private int current;
        public SliderInt(int start, int end) { lowValue = start; highValue = end; }
        public int lowValue { get; set; }
        public int highValue { get; set; }
        public int value { get => current; set => current = Math.Max(lowValue, Math.Min(highValue, value)); }
    }
}
