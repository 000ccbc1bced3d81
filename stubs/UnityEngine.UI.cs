// Stand-in for the Unity engine's UI, as UnityEngine.cs: only the members called.
namespace UnityEngine.UI;

public class Graphic : Behaviour {
    public Color color = new(1f, 1f, 1f, 1f);
}

public class Image : Graphic {
    public Sprite sprite;
}

public class Text : Graphic {
    public string text;
}

public class Button : Behaviour {
    public bool interactable = true;
}
