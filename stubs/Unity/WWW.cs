// Stands in for Unity: WWW. A GET through .NET's HttpClient (so the http_proxy setting applies); file:// reads the file.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        volatile bool done;
        byte[] data = new byte[0];

        public WWW(string url) { Task.Run(() => Fetch(url)); }

        async Task Fetch(string url)
        {
            try
            {
                if (url.StartsWith("file://")) data = File.ReadAllBytes(new Uri(url).LocalPath);
                else
                {
                    using var r = await client.GetAsync(url);
                    data = await r.Content.ReadAsByteArrayAsync();
                }
            }
            catch { }
            done = true;
        }

        public bool isDone => done;
        public string text => done ? new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF') : "";
        /// <summary>
        /// A new blank 2x2 texture on each read; Unity decodes the downloaded image instead.
        /// </summary>
        public Texture2D texture => new Texture2D(2, 2, TextureFormat.ARGB32, false);
    }
}
