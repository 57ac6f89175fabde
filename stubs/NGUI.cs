// Stand-in for the NGUI widgets (not NGUI itself): labels, sprites, textures and button colours
// that keep what they are given to show, and the touch that the host delivers.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1);
	public float fillAmount = 1;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIButtonColor : MonoBehaviour
{
	public Color defaultColor = new Color(1, 1, 1);
	public Color hover = new Color(0.88f, 0.88f, 0.88f);
	public Color shownColor;

	public void OnHover(bool isOver) { shownColor = isOver ? hover : defaultColor; }
}

// The host sets the touch before it sends OnPress or OnDrag.
public static class UICamera
{
	public static int currentTouchID;
	public static Vector2 lastTouchPosition;
}
