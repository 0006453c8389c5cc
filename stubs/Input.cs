// Stand-in for the Unity engine's Input: the host sets held keys, axes, the mouse position and button, and each
// frame step turns a change into a down or up edge that lasts that frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), next = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static void SetKey(string name, bool pressed)
        {
            if (pressed)
                next.Add(name);
            else
                next.Remove(name);
        }

        public static void SetMouseButton(int button, bool pressed) => SetKey("mouse " + button, pressed);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void NextFrame()
        {
            down = next.Except(held).ToHashSet();
            up = held.Except(next).ToHashSet();
            held = new HashSet<string>(next);
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyUp(string name) => up.Contains(name);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetMouseButtonDown(int button) => down.Contains("mouse " + button);
        public static bool GetMouseButtonUp(int button) => up.Contains("mouse " + button);
    }
}
