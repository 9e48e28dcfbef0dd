/*
 * Applies pixel effects to Unity textures through GetPixels32 and SetPixels32: copying,
 * desaturation, channel scaling, box blur, a vertical brightness gradient, alpha fades and a
 * column scan that finds a horizon line. Most methods change the given texture in place, call
 * Apply to upload the change and return the same texture. GetData turns a texture into one value
 * per pixel, and FindHorizont reads that array with the texture's own row layout and Gradient's
 * row offset, so both need textures of the same size.
 */
using UnityEngine;

public class ImageEditor
{
    /// <summary>
    /// Instantiate clones the texture as a new object.
    /// </summary>
    public static Texture2D dublicate(Texture2D tx)
    {
        return GameObject.Instantiate(tx);
    }

    /// <summary>
    /// Builds an uncompressed ARGB32 copy without mipmaps and with clamped wrapping.
    /// </summary>
    public static Texture2D makeCopy(Texture2D tx)
    {
        Texture2D texture = new Texture2D(tx.width, tx.height, TextureFormat.ARGB32, false);
        Color32[] data = tx.GetPixels32();
        texture.SetPixels32(data);
        texture.wrapMode = TextureWrapMode.Clamp;
        texture.Apply();
        return texture;
    }

    /// <summary>
    /// color is the share of the original colour kept: 1 leaves the pixel as it is, and 0 sets
    /// every channel to the Rec. 601 luma. For (100, 200, 50) luma is 29.9 + 117.4 + 5.7 = 153, so
    /// color 0 gives (153, 153, 153). Alpha is kept.
    /// </summary>
    public static Texture2D setGracicle(Texture2D tx, float color)
    {
        Color32[] data = tx.GetPixels32();
        float luma = 0;
        for (int i = 0; i < data.Length; i++)
        {
            Color32 c = data[i];
            luma = 0.299f * c.r + 0.587f * c.g + 0.114f * c.b;
            c.r = (byte)Mathf.Round((color * c.r + luma * (1 - color)));
            c.g = (byte)Mathf.Round((color * c.g + luma * (1 - color)));
            c.b = (byte)Mathf.Round((color * c.b + luma * (1 - color)));
            data[i] = c;
        }
        tx.SetPixels32(data);
        tx.Apply();
        return tx;
    }

    /// <summary>
    /// Multiplies each channel by its own factor and rounds, so a factor of 0.5 turns 200 into 100.
    /// Alpha is kept.
    /// </summary>
    public static Texture2D setRGB(Texture2D tx, float r, float g, float b)
    {
        Color32[] data = tx.GetPixels32();
        for (int i = 0; i < data.Length; i++)
        {
            Color32 c = data[i];
            c.r = (byte)Mathf.Round(c.r * r);
            c.g = (byte)Mathf.Round(c.g * g);
            c.b = (byte)Mathf.Round(c.b * b);
            data[i] = c;
        }
        tx.SetPixels32(data);
        tx.Apply();
        return tx;
    }

    /// <summary>
    /// Averages a square of side 2*step+1 around (x, y), clipped at the texture edges, so with step
    /// 1 count is 9 inside and 4 at a corner. The sums are divided as integers, so the mean is
    /// truncated before Round sees it; alpha becomes 255.
    /// </summary>
    static Color32 SmoothPixel(Color32[] colorArray, int x, int y, int w, int h, int step)
    {
        int startX = x - step;
        if (startX < 0)
            startX = 0;

        int endX = x + step + 1;
        if (endX > w)
            endX = w;

        int startY = y - step;
        if (startY < 0)
            startY = 0;

        int endY = y + step + 1;
        if (endY > h)
            endY = h;

        int R = 0;
        int G = 0;
        int B = 0;

        int count = 0;

        for (int X = startX; X < endX; X++)
            for (int Y = startY; Y < endY; Y++)
            {
                count++;
                int index = Y * w + X;
                R += colorArray[index].r;
                G += colorArray[index].g;
                B += colorArray[index].b;
            }

        R = (int)Mathf.Round(R / count);
        G = (int)Mathf.Round(G / count);
        B = (int)Mathf.Round(B / count);

        return new Color32((byte)R, (byte)G, (byte)B, 255);
    }

    /// <summary>
    /// Adds a brightness offset that grows linearly with the row. Row 0, the bottom row in
    /// GetPixels32 order, gets -255*gradient and the middle row gets 0. With height 100 and
    /// gradient 0.2, row 0 gets -51 and row 99 gets 49 after truncation; each channel is clamped to
    /// 0..255.
    /// </summary>
    public static Texture2D Gradient(Texture2D tx, float gradient)
    {
        if (gradient == 0)
            return tx;

        Color32[] data = tx.GetPixels32();
        if (gradient != 0)
            for (int indY = 0; indY < tx.height; indY++)
            {

                for (int indX = 0; indX < tx.width; indX++)
                {
                    int amount = (int)(gradient * 255 * (indY - tx.height / 2) / (tx.height / 2));
                    int index = indY * tx.width + indX;
                    data[index].r = (byte)Mathf.Clamp(data[index].r + amount, 0, 255);
                    data[index].g = (byte)Mathf.Clamp(data[index].g + amount, 0, 255);
                    data[index].b = (byte)Mathf.Clamp(data[index].b + amount, 0, 255);
                }
            }
        
        tx.SetPixels32(data);
        tx.Apply();
        return tx;
    }

    /// <summary>
    /// Reads neighbours from data_old while writing into a second array, so pixels already blurred
    /// never feed later ones. Each pixel costs (2*radius+1)^2 reads.
    /// </summary>
    public static Texture2D Smooth(Texture2D tx, int radius)
    {
        if (radius == 0)
            return tx;
        Debug.Log("R=" + radius);
        Color32[] data_old = tx.GetPixels32();
        Color32[] data_new = tx.GetPixels32();
        if (radius != 0)
            for (int indY = 0; indY < tx.height; indY++)
            {

                for (int indX = 0; indX < tx.width; indX++)
                {
                    int index = indY * tx.width + indX;
                    data_new[index] = SmoothPixel(data_old, indX, indY, tx.width, tx.height, radius);
                }
            }
        
        tx.SetPixels32(data_new);
        tx.Apply();
        return tx;
    }

    /// <summary>
    /// Returns the blue channel of each pixel. A non-zero anti_red lowers it in proportion to red,
    /// since the formula reduces to b * (1 - anti_red * r / 255): with anti_red 1, blue 200 stays
    /// 200 where red is 0 and drops to 0 where red is 255.
    /// </summary>
    public static float[] GetData(Texture2D tx, float anti_red)
    {
        Color32[] data = tx.GetPixels32();
        float[] values = new float[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            Color32 c = data[i];
            float k = c.b;
            if (anti_red != 0)
            {
                k = 255 * (1 * k / 255 * (1 - anti_red + (anti_red / 255) * (255 - c.r)));
            }
            values[i] = k;
        }
        return values;
    }

    /// <summary>
    /// For each column from x1 up to but not including x2, scans from the top row down and makes
    /// pixels transparent while data plus Gradient's row offset stays above param*255. The first
    /// row at or below that threshold is painted c, together with up to two rows above it. Its
    /// height as a fraction of tx.height goes into final_data[indX], all rows below it are cleared
    /// and the scan moves on. A column with no such row ends fully transparent and leaves
    /// final_data unchanged.
    /// </summary>
    public static void FindHorizont(Texture2D tx, ref float[] final_data, float[] data, int x1, int x2, float param, float gradient, Color c)
    {
        Color32[] data_old = tx.GetPixels32();
        Color32 transparent = new Color32(0, 0, 0, 0);
        for (int indX = x1; indX < x2; indX++)
        {
            for (int indY = tx.height - 1; indY >= 0; indY--)
            {
                int index = indY * tx.width + indX;
                int amount = (int)(gradient * 255 * (indY - tx.height / 2) / (tx.height / 2));
                if (data[index] + amount > param * 255)
                {
                    data_old[index] = transparent;
                }
                else
                {
                    data_old[index] = (Color32)c;
                    final_data[indX] = (float)indY/(float)tx.height;
                    if (indY < tx.height - 1)
                    {
                        data_old[(indY + 1) * tx.width + indX] = (Color32)c;
                    }
                    if (indY < tx.height - 2)
                    {
                        data_old[(indY + 2) * tx.width + indX] = (Color32)c;
                    }
                    for (int i = indY - 1; i >= 0; i--)
                    {
                        int index2 = i * tx.width + indX;
                        data_old[index2] = transparent;
                    }
                    break;
                }
            }
        }
        tx.SetPixels32(data_old);
        tx.Apply();
    }

    /// <summary>
    /// Sets every pixel's alpha to alfa scaled to 0..255, so 0.5 gives 128.
    /// </summary>
    public static Texture2D setAlfa(Texture2D tx, float alfa)
    {
        Color32[] data = tx.GetPixels32();
        for (int i = 0; i < data.Length; i++)
        {
            data[i].a = (byte)Mathf.Round(255 * alfa);
        }
        tx.SetPixels32(data);
        tx.Apply();
        return tx;
    }

    /// <summary>
    /// alfas holds fractions of the height, spread evenly across the columns and linearly
    /// interpolated. With three values and width 5, column 1 lies halfway between alfas[0] and
    /// alfas[1], and the last column uses alfas[2] alone. From that row upward, alpha starts at 255
    /// and falls by the integer 255/steps per row, so steps 5 gives 255, 204, 153, 102, 51, 0; rows
    /// below keep their alpha.
    /// </summary>
    public static Texture2D setAlfa(Texture2D tx, float[] alfas, int steps)
    {
        Color32[] data = tx.GetPixels32();
        for (int indX = 0; indX < tx.width; indX++)
        {
            float time = 1f * (alfas.Length-1) * indX / (tx.width-1);
            int alfaIndex = (int)Mathf.Floor(time);
            time -= alfaIndex;
            
            float percentage = alfas[alfaIndex];
            
            // At the last column alfaIndex is the final index, so there is no next value to blend
            // with.
            if(alfaIndex < 1f * (alfas.Length-1))
            {
                percentage = (percentage) * (1 - time) + time * alfas[alfaIndex + 1];
            }
            percentage *= (tx.height-1);
            float alfa = 255;
            for (int indY = (int)Mathf.Round(percentage); indY < tx.height; indY++)
            {
                int index = indY * tx.width + indX;
                data[index].a = (byte)Mathf.Round(alfa);
                if (alfa > 0)
                {
                    alfa = Mathf.Clamp(alfa - 255 / steps, 0, 255);
                }
            }
        }
        tx.SetPixels32(data);
        tx.Apply();
        return tx;
    }
}
