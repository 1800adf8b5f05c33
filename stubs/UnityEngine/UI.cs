// Stand-in for the Unity engine's UI components: Image (fill), Text and Button (interactable), each printing a change.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set
            {
                float clamped = value < 0 ? 0 : value > 1 ? 1 : value;
                // Unity prints nothing when a fill, a text or a button's interactable changes.
                // These stubs print a line for each real change.
                if (clamped != fill) Debug.Show(gameObject.name + " fill " + clamped.ToString("0.00"));
                fill = clamped;
            }
        }
    }

    public class Text : Behaviour
    {
        string shown = "";

        public string text
        {
            get => shown;
            set
            {
                if (value != shown) Debug.Show(gameObject.name + " shows \"" + value + "\"");
                shown = value;
            }
        }
    }

    public class Button : Behaviour
    {
        bool canPress = true;

        public bool interactable
        {
            get => canPress;
            set
            {
                if (value != canPress) Debug.Show(gameObject.name + (value ? " interactable" : " locked"));
                canPress = value;
            }
        }
    }
}
