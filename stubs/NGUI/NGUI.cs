// Stand-in for NGUI (the UI plug-in can't be had here): the widgets keep the values the game sets
// (texts, sprite names, textures, fills, colours, button states) and the Player's `show` prints
// them; nothing is drawn. src/AnimationOrTween is NGUI's own file and stays in src/.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public float relative;
        public int absolute;

        public void Set(float relative, float absolute)
        {
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }
    }

    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    public void ResetAndUpdateAnchors()
    {
    }
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
}

public class UILabel : UIWidget
{
    public string text = "";
    public bool applyGradient;
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}

public class UIPanel : UIRect
{
    public Texture2D clipTexture;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIGrid : MonoBehaviour
{
    public void Reposition()
    {
    }
}

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
    }
}

public class UICamera : MonoBehaviour
{
}

public class UITweener : MonoBehaviour
{
    public void PlayForward()
    {
    }

    public void PlayReverse()
    {
    }

    public void ResetToBeginning()
    {
    }
}

public class TweenScale : UITweener
{
}

public class TweenPosition : UITweener
{
}

public static class NGUITools
{
    /// <summary>
    /// A copy of the prefab as the last child of parent.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = Object.Instantiate(prefab, parent.transform);
        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
        return child;
    }
}
