// Small replacement for the NGUI widgets the inventory uses: a grid that lays out its active
// children, and an alpha tween switched on and off through enabled.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public int maxPerLine = 1;
	public float cellWidth = 200f;
	public float cellHeight = 30f;

	/// <summary>
	/// Lays the active children out in rows of maxPerLine, top to bottom.
	/// </summary>
	public void Reposition()
	{
		int index = 0;
		foreach (Transform child in base.transform)
		{
			if (child.gameObject.activeSelf)
			{
				child.position = base.transform.position + new Vector3(this.cellWidth * (index % this.maxPerLine), -this.cellHeight * (index / this.maxPerLine), 0f);
				index++;
			}
		}
	}
}

public class TweenAlpha : MonoBehaviour
{
}
