using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace Capstones.UnityFramework
{
    /// <summary>
    /// One HTTP request sent in the background: StartRequest sends it, IsDone turns true when it has
    /// finished, failed or been stopped, and Error then holds the failure (null on success).
    /// </summary>
    public class HttpRequest
    {
        /// <summary>Named values sent as form data (application/x-www-form-urlencoded); also used for headers.</summary>
        public class HttpRequestData
        {
            private readonly Dictionary<string, object> _Data = new Dictionary<string, object>();
            private byte[] _Encoded;

            public Dictionary<string, object> Data { get { return _Data; } }

            /// <summary>The body sent: the bytes a script set here, else the encoding of Data.</summary>
            public byte[] Encoded
            {
                get { return _Encoded ?? Encode(); }
                set { _Encoded = value; }
            }

            public virtual string ContentType { get { return "application/x-www-form-urlencoded"; } }

            public void Add(string key, object value)
            {
                _Data[key] = value;
            }

            public void Remove(string key)
            {
                _Data.Remove(key);
            }

            public virtual byte[] Encode()
            {
                var sb = new StringBuilder();
                foreach (var kvp in _Data)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append('&');
                    }
                    sb.Append(Uri.EscapeDataString(kvp.Key)).Append('=').Append(Uri.EscapeDataString(Convert.ToString(kvp.Value, CultureInfo.InvariantCulture) ?? ""));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }

        /// <summary>The same named values, sent as one JSON object.</summary>
        public class HttpRequestDataJson : HttpRequestData
        {
            public override string ContentType { get { return "application/json"; } }

            public override byte[] Encode()
            {
                return JsonSerializer.SerializeToUtf8Bytes(Data);
            }
        }

        private static readonly HttpClient _Client = new HttpClient();

        private readonly string _Url;
        private readonly HttpRequestData _SendData;
        private readonly HttpRequestData _Headers;
        private readonly string _RequestType;
        private CancellationTokenSource _Cancel;
        private volatile bool _IsDone;
        private volatile string _Error;

        public HttpRequest(string url) : this(url, null, null, null) { }
        public HttpRequest(string url, HttpRequestData sendData) : this(url, sendData, null, null) { }
        public HttpRequest(string url, string requestType) : this(url, null, null, requestType) { }
        public HttpRequest(string url, HttpRequestData sendData, string requestType) : this(url, sendData, null, requestType) { }
        /// <summary>requestType is "GET" or "POST"; when it is not given, a request with data is a POST.</summary>
        public HttpRequest(string url, HttpRequestData sendData, HttpRequestData headers, string requestType)
        {
            _Url = url;
            _SendData = sendData;
            _Headers = headers;
            _RequestType = string.IsNullOrEmpty(requestType) ? (sendData == null ? "GET" : "POST") : requestType.ToUpperInvariant();
        }

        public bool IsDone { get { return _IsDone; } }
        public string Error { get { return _Error; } }

        /// <summary>
        /// Sends the request in the background. A GET carries the data in the query string, any other
        /// request in its body.
        /// </summary>
        public void StartRequest()
        {
            if (_Cancel != null)
            {
                return;
            }
            _Cancel = new CancellationTokenSource();
            var token = _Cancel.Token;
            string url = _Url;
            HttpContent content = null;
            if (_SendData != null)
            {
                byte[] body = _SendData.Encoded;
                if (_RequestType == "GET")
                {
                    url += (url.Contains("?") ? "&" : "?") + Encoding.UTF8.GetString(body);
                }
                else
                {
                    content = new ByteArrayContent(body);
                    content.Headers.TryAddWithoutValidation("Content-Type", _SendData.ContentType);
                }
            }
            var req = new HttpRequestMessage(new HttpMethod(_RequestType), url) { Content = content };
            if (_Headers != null)
            {
                foreach (var kvp in _Headers.Data)
                {
                    string val = Convert.ToString(kvp.Value, CultureInfo.InvariantCulture);
                    if (!req.Headers.TryAddWithoutValidation(kvp.Key, val) && content != null)
                    {
                        content.Headers.Remove(kvp.Key);
                        content.Headers.TryAddWithoutValidation(kvp.Key, val);
                    }
                }
            }
            System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    using (var resp = await _Client.SendAsync(req, token))
                    {
                        if (!resp.IsSuccessStatusCode)
                        {
                            _Error = "HTTP " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    _Error = "Request stopped.";
                }
                catch (Exception e)
                {
                    _Error = e.Message;
                }
                finally
                {
                    req.Dispose();
                    _IsDone = true;
                }
            });
        }

        /// <summary>Cancels a request still running; it is then done with the error "Request stopped.".</summary>
        public void StopRequest()
        {
            if (_Cancel != null && !_IsDone)
            {
                _Cancel.Cancel();
            }
        }
    }
}
