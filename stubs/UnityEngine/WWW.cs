// Part of the Unity engine stand-in: UnityEngine.WWW (a real HTTP GET run in the background).
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// The constructor starts an HTTP GET on a background task; getters read its data and error
    /// only once the volatile done flag is set.
    /// </summary>
    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };

        volatile bool done;
        byte[] data;
        string err;
        Texture2D tex;

        public readonly string url;

        public WWW(string url)
        {
            this.url = url;
            Task.Run(async () =>
            {
                try
                {
                    using var resp = await client.GetAsync(url).ConfigureAwait(false);
                    data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
                catch (Exception e) { err = e.InnerException?.Message ?? e.Message; data = null; }
                finally { done = true; }
            });
        }

        public bool isDone => done;
        /// <summary>null on success.</summary>
        public string error => done ? err : null;
        public byte[] bytes => done ? data ?? new byte[0] : new byte[0];
        public string text => done && data != null ? Encoding.UTF8.GetString(data) : "";
        /// <summary>A placeholder texture (nothing is decoded); 8x8 when the download failed.</summary>
        public Texture2D texture => tex ??= new Texture2D(done && err == null ? 64 : 8, done && err == null ? 64 : 8);
    }
}
