// Stand-in for the Unity engine: the UI components.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class InputField : Behaviour
    {
        public string text = "";

        public bool isFocused { get; private set; }

        // Gives the field the keyboard focus.
        public void ActivateInputField()
        {
            isFocused = true;
        }

        public void DeactivateInputField()
        {
            isFocused = false;
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
