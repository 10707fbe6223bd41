// Stand-in for the EZ GUI UI plug-in: the few controls the game scripts touch, with no drawing.
using System.Collections.Generic;
using UnityEngine;

public class SpriteText : Component
{
	public string Text = "";
}

public class UIButton : Component
{
	public Color color = new Color(1, 1, 1);
	public void SetColor(Color c) { color = c; }
}

public class UIListItem : Component {}

public class UIScrollList : Component
{
	List<UIListItem> items = new List<UIListItem>();

	public void AddItem(UIListItem item) => items.Add(item);
	public int Count => items.Count;
	public UIListItem GetItem(int index) => items[index];
}

public class EZScreenPlacement : Component
{
	public Vector3 screenPos;
	public void PositionOnScreen(Vector3 offset) { screenPos = offset; }
}
