// Stands in for the TextureScale helper script: resizes a texture in place by nearest point.
using UnityEngine;

public class TextureScale
{
	public static void Point(Texture2D texture, int width, int height)
	{
		Color32[] source = texture.GetPixels32();
		int oldWidth = texture.width, oldHeight = texture.height;
		var pixels = new Color32[width * height];
		for (int y = 0; y < height; y++)
			for (int x = 0; x < width; x++)
				pixels[y * width + x] = source[(y * oldHeight / height) * oldWidth + x * oldWidth / width];
		texture.Resize(width, height);
		texture.SetPixels32(pixels);
		texture.Apply();
	}
}
