// Stand-in for UnityWebRequest (UnityEngine.Networking): a real HTTP request through HttpClient on a
// background task; the operation SendWebRequest returns is done when the answer (or the failure)
// is in.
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
    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public class DownloadHandler : IDisposable
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        private const string kHttpVerbGET = "GET";
        private const string kHttpVerbPOST = "POST";

        private static readonly HttpClient client = new HttpClient();

        private readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
        private Dictionary<string, string> responseHeaders;
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private UnityWebRequestAsyncOperation operation;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler) : this(url, method)
        {
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public string url { get; set; }
        public string method { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public long responseCode { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public bool isDone => operation != null && operation.isDone;

        public static UnityWebRequest Get(string uri) =>
            new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);

        /// <summary>A POST whose body is the text in UTF-8, sent with the given content type.</summary>
        public static UnityWebRequest Post(string uri, string postData, string contentType)
        {
            var upload = new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = contentType };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
        }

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
            if (uploadHandler != null && uploadHandler.data != null)
            {
                message.Content = new ByteArrayContent(uploadHandler.data);
                string type = requestHeaders.TryGetValue("Content-Type", out string set) ? set : uploadHandler.contentType;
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
                    byte[] body = await response.Content.ReadAsByteArrayAsync(cancel.Token);
                    responseHeaders = response.Headers.Concat(response.Content.Headers)
                        .GroupBy(h => h.Key)
                        .ToDictionary(g => g.Key, g => string.Join(", ", g.SelectMany(h => h.Value)));
                    if (downloadHandler != null) downloadHandler.data = body;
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
            operation.Complete();
        }

        public void Dispose()
        {
            if (operation != null && !operation.isDone) cancel.Cancel();
            uploadHandler?.Dispose();
            downloadHandler?.Dispose();
        }
    }
}
