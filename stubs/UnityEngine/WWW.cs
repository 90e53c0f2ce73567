// UnityEngine stand-in: WWW, a download in the background: http:// with HttpClient, file:// and plain paths from disk.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient();

        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        readonly Task task;
        readonly string urlValue;
        byte[] data = new byte[0];
        string errorText;
        AssetBundle bundle;

        public WWW(string url)
        {
            urlValue = url;
            task = Task.Run(Fetch);
        }

        public string url
        {
            get { return urlValue; }
        }

        public bool isDone
        {
            get { return task.IsCompleted; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }

        // Null until done and on success; else a text like the engine's ("404 Not Found", "Cannot connect to destination host").
        public string error
        {
            get { return isDone ? errorText : null; }
        }

        public byte[] bytes
        {
            get { return isDone ? data : new byte[0]; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public int bytesDownloaded
        {
            get { return bytes.Length; }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && isDone && errorText == null)
                {
                    bundle = AssetBundle.CreateFromMemoryImmediate(data);
                }
                return bundle;
            }
        }

        public void Dispose()
        {
            cancel.Cancel();
        }

        // The setting GAME_WWW_HOSTS ("status.example=127.0.0.1:8787,..."): a request to a listed host goes to the address given.
        static string MapHost(string url)
        {
            Uri uri = new Uri(url);
            foreach (string pair in (Environment.GetEnvironmentVariable("GAME_WWW_HOSTS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] hostAndAddress = pair.Split('=');
                if (string.Equals(hostAndAddress[0].Trim(), uri.Host, StringComparison.OrdinalIgnoreCase))
                {
                    return uri.Scheme + "://" + hostAndAddress[1].Trim() + uri.PathAndQuery;
                }
            }
            return url;
        }

        async Task Fetch()
        {
            try
            {
                if (!urlValue.StartsWith("http://") && !urlValue.StartsWith("https://"))
                {
                    string path = urlValue.StartsWith("file://") ? urlValue.Substring("file://".Length) : urlValue;
                    if (File.Exists(path))
                    {
                        data = await File.ReadAllBytesAsync(path, cancel.Token);
                    }
                    else
                    {
                        errorText = "Couldn't open file " + path;
                    }
                    return;
                }
                // A device without network (Application.internetReachability) reaches no host.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    errorText = "Cannot connect to destination host";
                    return;
                }
                using (HttpResponseMessage response = await http.GetAsync(MapHost(urlValue), cancel.Token))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
                        return;
                    }
                    data = await response.Content.ReadAsByteArrayAsync(cancel.Token);
                }
            }
            catch (HttpRequestException e)
            {
                errorText = e.HttpRequestError == HttpRequestError.NameResolutionError ? "Cannot resolve destination host" : "Cannot connect to destination host";
            }
            catch (OperationCanceledException)
            {
                errorText = cancel.IsCancellationRequested ? "aborted" : "Request timeout";
            }
        }
    }
}
