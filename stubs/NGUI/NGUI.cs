// Stand-in for the NGUI toolkit: the widgets, tween and helpers the game's scripts call. Nothing is
// drawn here; the widgets keep the state that the scripts set and the host shows.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public int width = 100;
    public int height = 100;
    public Color color = Color.white;

    // The placeholder art has no pixel size of its own, so the widget keeps the size it has.
    public void MakePixelPerfect()
    {
    }

    // Bounds only serve drawing, which the stand-in does not do.
    public void CalculateBounds()
    {
    }
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISlider : MonoBehaviour
{
    float current;

    /// <summary>The fill, clamped to 0..1.</summary>
    public float value
    {
        get { return current; }
        set { current = value < 0 ? 0 : value > 1 ? 1 : value; }
    }
}

/// <summary>The pulse on a tile: it runs while enabled.</summary>
public class TweenScale : MonoBehaviour
{
}

public static class NGUITools
{
    /// <summary>A clone of prefab under parent, with local scale 1.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = (GameObject)Object.Instantiate(prefab);
        child.transform.parent = parent.transform;
        child.transform.localPosition = prefab.transform.localPosition;
        child.transform.localScale = new Vector3(1, 1, 1);
        return child;
    }

    /// <summary>A whole number from min to max, both ends included.</summary>
    public static int RandomRange(int min, int max)
    {
        return Random.Range(min, max + 1);
    }
}
