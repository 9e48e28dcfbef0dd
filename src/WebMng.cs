/*
 * Fetches a URL as text with retries. GetData sends an empty form POST that asks for gzip, reads
 * the whole body into memory, and passes gzip-encoded responses to Decompress; other responses are
 * read directly as text. Any exception, such as an HTTP error, a timeout or a body judged
 * incomplete, starts another attempt. After five attempts in total, it returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.IO.Compression;

public class WebMng
{
    public WebMng()
    {
    }

    /// <summary>
    /// timeout is in milliseconds, the unit WebRequest.Timeout takes.
    /// </summary>
    public static String GetData(String link, int timeout)
    {
        // repeate is cleared at the start of every attempt and set again only by the catch block,
        // so a successful attempt leaves the loop by returning.
        bool repeate = true;
        int counter = 0;
        while (repeate)
        {
            try
            {
                counter++;
                repeate = false;
                System.Net.WebRequest request =WebRequest.Create(link);
                request.Headers.Set(HttpRequestHeader.AcceptEncoding, "gzip");
                request.Method = "POST";
                request.Timeout = timeout;

                // The request body is empty, so ContentLength is zero when the request stream is
                // written.
                string postData =  string.Empty;
                byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = byteArray.Length;
                Stream dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();

                using WebResponse response = request.GetResponse();
                dataStream = response.GetResponseStream();
                int bufferSize = 1024;
                byte[] buffer = new byte[bufferSize];
                List<byte> responseBytes = new List<byte>();
                int l = -1;
                int total = 0;
                // Each Read fills up to 1024 bytes and only the first l are appended, so a short
                // final chunk adds no stale bytes from the buffer.
                while ((l = dataStream.Read(buffer, 0, bufferSize)) > 0)
                {
                    total += l;
                    responseBytes.AddRange(buffer.Take(l));
                }

                dataStream.Close();

                // responseBytes only ever receives the bytes actually read, so total equals its count
                // and this trim does not fire.
                if (total < responseBytes.Count)
                    responseBytes.RemoveRange(total, responseBytes.Count - total);
                UnityEngine.Debug.Log("Total byte:" + total);
                // Проверим заголовок ответа, можно ли его попробовать распаковать?
                string[] contentencodings = response.Headers.GetValues("Content-encoding");
                if (contentencodings != null)
                    foreach (string contentencoding in contentencodings)
                        if (contentencoding.Contains("gzip"))
                            // Сжатый ответ, его нужно распаковать
                            return WebMng.Decompress(responseBytes.ToArray());

                response.Close();

                // Несжатый ответ, его можно просто прочитать
                StreamReader sr = new StreamReader(new MemoryStream(responseBytes.ToArray()));
                String texst=sr.ReadToEnd();
                sr.Close();
                UnityEngine.Debug.Log("Line lenght:"+texst.Length);
                // A body that does not end with a newline leaves a non-blank last element after
                // the split; "a\nb" ends with "b". Such text is treated as cut off, and the
                // exception sends it into the retry path.
                string[] lines=texst.Split('\n');
                UnityEngine.Debug.Log("Line last:"+lines[lines.Length-1]);
                if (lines[lines.Length - 1].Trim() != string.Empty)
                    throw new NullReferenceException();
                return texst;
            }
            catch
            {
                // counter includes the current attempt, so failures one to four retry and the
                // fifth returns null.
                if (counter < 5)
                    repeate = true;
                else
                {
                    return null;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Unpacks a gzip-encoded response body, as the server sent it, into text.
    /// </summary>
    public static string Decompress(byte[] gzBuffer)
    {
        // The bytes are copied into a stream and rewound to position 0 so that GZipStream reads
        // from the start.
        using (MemoryStream ms = new MemoryStream())
        {
            ms.Write(gzBuffer, 0, gzBuffer.Length);

            ms.Position = 0;
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress))
                {
                    byte[] chunk = new byte[4096];
                    // Reads until the gzip stream ends.
                    while (true)
                    {
                        int n = zip.Read(chunk, 0, chunk.Length);
                        if (n <= 0)
                            break;
                        output.Write(chunk, 0, n);
                    }
                }

                // GetBuffer can be longer than the data written, so only output.Length bytes are
                // decoded as UTF-8.
                return Encoding.UTF8.GetString(output.GetBuffer(), 0, (int)output.Length);
            }
        }
    }
        
}
