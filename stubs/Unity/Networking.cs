// Stand-in for UnityWebRequest (UnityEngine.Networking): a real HTTP request through HttpClient on a
// background task; the operation SendWebRequest returns is done when the answer (or the failure)
// is in. No answer gives responseCode 0 and the failure's text as the error.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] data;
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Lacks DataProcessingError, which Unity's Result enum also has; no path in this stub ever
        /// sets it.
        /// </summary>
        public enum Result { InProgress, Success, ConnectionError, ProtocolError }

        private static readonly HttpClient client = new HttpClient();

        private readonly string url;
        private readonly string method;
        private readonly byte[] body;
        private readonly string contentType;
        private readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        private Dictionary<string, string> responseHeaders;
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private UnityWebRequestAsyncOperation operation;

        private UnityWebRequest(string url, string method, byte[] body = null, string contentType = null)
        {
            this.url = url;
            this.method = method;
            this.body = body;
            this.contentType = contentType;
        }

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public long responseCode { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET");

        /// <summary>A POST whose body is the text in UTF-8, sent with the given content type.</summary>
        public static UnityWebRequest Post(string uri, string postData, string contentType) =>
            new UnityWebRequest(uri, "POST", Encoding.UTF8.GetBytes(postData ?? ""), contentType);

        public void SetRequestHeader(string name, string value) => requestHeaders[name] = value;

        /// <summary>The answer's headers, or null before an answer came.</summary>
        public Dictionary<string, string> GetResponseHeaders() => responseHeaders;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its requests cannot be retried or modified");
            operation = new UnityWebRequestAsyncOperation();
            HttpRequestMessage message = BuildMessage();
            Task.Run(() => Send(message));
            return operation;
        }

        HttpRequestMessage BuildMessage()
        {
            var message = new HttpRequestMessage(new HttpMethod(method), url);
            if (body != null)
            {
                message.Content = new ByteArrayContent(body);
                string type = requestHeaders.TryGetValue("Content-Type", out string set) ? set : contentType;
                if (!string.IsNullOrEmpty(type)) message.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(type);
            }
            foreach (var header in requestHeaders)
            {
                if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) continue;
                if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    message.Content?.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            return message;
        }

        async Task Send(HttpRequestMessage message)
        {
            try
            {
                using (HttpResponseMessage response = await client.SendAsync(message, cancel.Token))
                {
                    byte[] answer = await response.Content.ReadAsByteArrayAsync(cancel.Token);
                    responseHeaders = response.Headers.Concat(response.Content.Headers)
                        .GroupBy(h => h.Key)
                        .ToDictionary(g => g.Key, g => string.Join(", ", g.SelectMany(h => h.Value)));
                    downloadHandler.data = answer;
                    responseCode = (long)response.StatusCode;
                    if (responseCode >= 400)
                    {
                        error = $"HTTP/{response.Version.Major}.{response.Version.Minor} {responseCode} {response.ReasonPhrase}";
                        result = Result.ProtocolError;
                    }
                    else result = Result.Success;
                }
            }
            catch (Exception e)
            {
                responseCode = 0;
                error = e.Message;
                result = Result.ConnectionError;
            }
            finally
            {
                message.Dispose();
            }
            Thread.MemoryBarrier();
            // The operation is completed from the thread-pool task that ran the request, at any
            // moment, whereas Unity finishes a request and runs its completion on the main thread
            // during a frame.
            operation.Complete();
        }

        public void Dispose()
        {
            if (operation != null && !operation.isDone) cancel.Cancel();
        }
    }
}
