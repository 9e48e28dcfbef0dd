using UnityEngine;
 
public class AnimatedTextureExtendedUV : MonoBehaviour {

	public int rowNumber = 0;
	public int colNumber = 0;
	private Vector2 offset;
	
	public int colCount = 4;
	public int rowCount = 4;
	public int totalCells = 4;
	public int fps = 10;

	void Update(){
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	}

	/// <summary>
	/// Picks a cell from a cols x rows sprite sheet by elapsed time and shifts the material's UV
	/// window onto it every frame.
	/// </summary>
	void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps){
		int index = (int) (Time.time * fps);
		
		// Repeat when exhausting all cells
		index = index % totalCells;

		// Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		Vector2 size =  new Vector2(sizeX,sizeY);
	 
		// split into horizontal and vertical index
		var uIndex = index % colCount;
		var vIndex = index / colCount;
	 
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		float offsetX = (uIndex+colNumber) * size.x;
		// V starts at the top of the sheet. With a 4x4 sheet, index 5 gives u=1, v=1, so the
		// offset is (0.25, 0.75 - 0.25 = 0.5).
		float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
		Vector2 offset = new Vector2(offsetX,offsetY);
	 
		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale ("_MainTex", size);
	}

}
