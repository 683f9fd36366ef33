using System;
using UnityEngine;

[Serializable]
public class AnimateSprite : MonoBehaviour {
	/// <summary>
	/// The sprite sheet holds 4 rows of 4 cells. PlayerStats picks the row for each direction
	/// (1 to 4, counted from the top) and how many of its cells play: 1 standing, 4 walking.
	/// </summary>
	public int colCount = 4;
	public int rowCount = 4;
	public int rowNumber = 1;
	public int totalCells = 1;
	public int fps = 10;
	
	public virtual void Update() {
		// The cell follows the time, so a walking row loops through its cells fps times a second.
		int index = ((int)(Time.time * fps)) % totalCells;
		Vector2 size = new Vector2((1f / colCount), (1f / rowCount));
		// Texture offsets count from the bottom of the sheet, rows from its top.
		this.renderer.material.mainTextureScale = size;
		this.renderer.material.mainTextureOffset = new Vector2((index * size.x), (1f - (rowNumber * size.y)));
	}
	
	public virtual void Main() {
	}
}
