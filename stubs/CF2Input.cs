// Stand-in for the touch-input kit: a control is down when the engine's Input has that key held.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKey(KeyCode key) => Input.GetKey(key);
    }
}
