/*
 * Wraps HTTP GET, POST, PUT and DELETE calls to the chat server behind an async service that
 * returns strings, success flags or deserialized objects. Each request takes a new number from a
 * per-instance counter and is traced under the "[NS]" tag. It runs inside
 * WebTask.WrapRunAndSignalBusy with a client that HttpClientFactory builds around an
 * OAuthMessageHandler. The injected policy manager decides whether each response is accepted. On
 * rejection the method publishes an error ConnectionMessage through the messenger, logs it and
 * yields null, false or an empty string. The public GET and POST helpers share two private core
 * methods, while the PUT and DELETE methods carry their own request logic.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Plugins.Messenger;
using Chat.Core.Helpers;
using Chat.Core.Helpers.Telemetry;
using Chat.Core.Messages;
using Chat.Core.Model;
using Chat.Core.Interfaces;

namespace Chat.Core.Services
{
    /// <summary>
    /// Implementation of network service
    /// </summary>
    public class NetService : INetService
    {
        /// <summary>
        /// Used only on the rejection path, to publish an Error ConnectionMessage that carries a
        /// ChatServiceException describing the failed request.
        /// </summary>
        private readonly IMvxMessenger _messenger;
        /// <summary>
        /// Consulted once per request through IsValidResponse, and its verdict alone picks the
        /// success or the error branch; no method checks the status code before asking it.
        /// </summary>
        private IPolicyManagerService _policyManager;
        /// <summary>
        /// Shared by every request method, each of which pre-increments it. The same id appears in
        /// the start trace ("GETs", "POSTs", "PUTs", "DELETEs") and in the completion or error
        /// line, so the log entries of one request can be paired.
        /// </summary>
        private int _netTaskId;

        /// <summary>
        /// Initializes a new instance of the <see cref="Chat.Core.Services.NetService"/> class.
        /// </summary>
        /// <param name="messenger">Mvx messenger.</param>
        /// <param name="policyManager">Policy manager service to detect and respond to https issues.</param>
        public NetService(IMvxMessenger messenger, IPolicyManagerService policyManager)
        {
            _messenger = messenger;
            _policyManager = policyManager;
            // Starting at zero makes the first request id 1, because every caller pre-increments
            // before use.
            _netTaskId = 0;
        }

        /// <summary>
        /// Gets a server object of a specified class.
        /// </summary>
        /// <param name="uri">URI.</param>
        /// <param name="token">Authentication token.</param>
        /// <param name="useToken">If set to <c>true</c> use token.</param>
        /// <param name="callerName">Caller name. Used for debug only</param>
        /// <param name="ctqContext">Connection telemetry tracker</param>
        /// <param name="returnErrorContent">If set to <c>true</c> the content of error responses is returned as well.</param>
        public async Task<T> GetServerObject<T>(string uri, string token = null, bool useToken = true, [CallerMemberName] string callerName = "", CTQContext ctqContext = null, bool returnErrorContent = false)
        {
            // Records a telemetry stage named after this method before any network work starts.
            ctqContext.AddCTQStage("", "GetServerObject");
            // callerName is passed on explicitly, so the wrapper sees the name of the code that
            // called GetServerObject rather than "GetServerObject" itself. returnErrorContent is
            // forwarded so the policy check and the reported status code can change.
            HttpResponseInfo resp = await GetServerResponseAsync(uri, token, useToken, callerName, returnErrorContent);
            // A rejected request yields a null response, which becomes an empty string so the
            // deserializer never receives null.
            string responseString = resp == null ? string.Empty : resp.ResponseString;
            // The deserializer flag is the inverse of returnErrorContent: true for normal calls
            // and false when the caller asks for error bodies.
            T returnValue = JsonConvertHelpers.DeserializeObject<T>(responseString, !returnErrorContent);
            // For an unconstrained T, a comparison with null is false whenever T is a non-nullable
            // value type. This trace therefore fires only for reference or nullable types that
            // came back null, and it logs the raw body for inspection.
            if (returnErrorContent && returnValue == null)
            {
                Mvx.TaggedTrace("[NS]", ",GET,ERROR,[{0}],{1}", uri, responseString);
            }
            return returnValue;
        }

        /// <summary>
        /// Gets if succeed a specified URI.
        /// </summary>
        /// <param name="uri">URI.</param>
        /// <param name="token">Authentication token.</param>
        /// <param name="useToken">If set to <c>true</c> use token.</param>
        /// <param name="callerName">Caller name. Used for debug only</param>
        /// <param name="ctqContext">Connection telemetry tracker</param>
        public async Task<bool> GetIfSucceedAsync(string uri, string token = null, bool useToken = true, [CallerMemberName] string callerName = "", CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage("", "GetIfSucceedAsync");
            // The core GET builds every accepted response with a success flag of true. The result
            // therefore amounts to whether the policy manager accepted the response.
            HttpResponseInfo resp = await GetServerResponseAsync(uri, token, useToken, callerName);
            return resp != null && resp.IsSuccess;
        }

        /// <summary>
        /// Gets a server string.
        /// </summary>
        /// <param name="uri">URI.</param>
        /// <param name="token">Authentication token.</param>
        /// <param name="useToken">If set to <c>true</c> use token.</param>
        /// <param name="callerName">Caller name. Used for debug only</param>
        /// <param name="ctqContext">Connection telemetry tracker</param>
        public async Task<string> GetServerStringAsync(string uri, string token = null, bool useToken = true, [CallerMemberName] string callerName = "", CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage("", "GetServerStringAsync");
            HttpResponseInfo resp = await GetServerResponseAsync(uri, token, useToken, callerName);
            // Null here means the response was rejected. An accepted response returns whatever
            // body was read, which may be empty.
            return resp == null ? null : resp.ResponseString;
        }

        /// <summary>
        /// Posts server string.
        /// </summary>
        /// <param name="uri">URI.</param>
        /// <param name="jsonData">JSON data.</param>
        /// <param name="token">Authentication token.</param>
        /// <param name="callerName">Caller name. Used for debug only</param>
        public async Task<string> PostServerStringAsync(string uri, string jsonData, string token = null, [CallerMemberName] string callerName = "")
        {
            // Takes no telemetry context. The POST core always enables the token handler, so there
            // is no useToken choice.
            HttpResponseInfo resp = await PostGetServerResponseAsync(uri, jsonData, token, callerName);
            return resp == null ? null : resp.ResponseString;
        }
         

        /// <summary>
        /// Posts server string with get.
        /// </summary>
        /// <param name="uri">URI.</param>
        /// <param name="jsonData">JSON data.</param>
        /// <param name="token">Authentication token.</param>
        /// <param name="callerName">Caller name. Used for debug only</param>
        /// <param name="ctqContext">Connection telemetry tracker</param>
        public async Task<T> PostServerStringGetObjectAsync<T>(string uri, string jsonData = "", string token = null, [CallerMemberName] string callerName = "", CTQContext ctqContext = null)
        {
            ctqContext.AddCTQStage("", "PostServerStringGetObjectAsync");
            HttpResponseInfo resp = await PostGetServerResponseAsync(uri, jsonData, token, callerName);
            // As in GetServerObject, a rejected response becomes an empty string before
            // deserialization. The flag is always true here.
            string responseString = resp == null ? string.Empty : resp.ResponseString;
            return JsonConvertHelpers.DeserializeObject<T>(responseString, true);
        }

        /// <summary>
        /// Posts server string with get if succeed.
        /// </summary>
        /// <param name="uri">URI.</param>
        /// <param name="jsonData">JSON data.</param>
        /// <param name="token">Authentication token.</param>
        /// <param name="callerName">Caller name. Used for debug only</param>
        public async Task<bool> PostServerStringGetIfSucceedAsync(string uri, string jsonData = "", string token = null, [CallerMemberName] string callerName = "")
        {
            HttpResponseInfo resp = await PostGetServerResponseAsync(uri, jsonData, token, callerName);
            // Unlike the GET core, the POST core sets IsSuccess from IsSuccessStatusCode. A
            // non-2xx response that the policy manager still accepts gives false here.
            return resp != null && resp.IsSuccess;
        }

        /// <summary>
        /// Gets a server response.
        /// </summary>
        /// <param name="uri">URI.</param>
        /// <param name="token">Authentication token.</param>
        /// <param name="useToken">If set to <c>true</c> use token.</param>
        private Task<HttpResponseInfo> GetServerResponseAsync(string uri, string token = null, bool useToken = true, [CallerMemberName] string callerName = "", bool returnErrorContent = false)
        {
            // The id is taken when the call is made, not when the work runs, so ids follow call
            // order rather than completion order.
            int taskId = ++_netTaskId;
            Mvx.TaggedTrace("[NS]", ",GETs,{0},{1}", taskId, uri);

            // The lambda is only built here and handed to the wrapper; no request is sent until
            // the wrapper invokes it.
            Func<Task<HttpResponseInfo>> doWork = async () =>
            {
                Stopwatch stopwatch = new Stopwatch();
                // A new client is created per request and disposed at the end of the using block.
                // The body is therefore read inside the block.
                using (HttpClient client = HttpClientFactory.Instance.GetHttpClient(new OAuthMessageHandler(token, useToken)))
                {
                    HttpResponseMessage response = await client.GetAsync(uri);
                    // This is the only place returnErrorContent affects whether a response is
                    // accepted; the policy manager receives it directly.
                    if (_policyManager.IsValidResponse(response, returnErrorContent))
                    {
                        string responseString = await response.Content.ReadAsStringAsync();
                        Mvx.TaggedTrace("[NS]", ",GET,{0},[{1}],{2},{3}", taskId, uri, responseString == null ? "NULL" : responseString.Length.ToString(), stopwatch.ElapsedMilliseconds);
                        // The success flag is always true on this branch. HttpCode is the real
                        // status only when returnErrorContent is set; otherwise, for example, an
                        // accepted 204 is reported as OK.
                        return new HttpResponseInfo(true) { ResponseString = responseString, HttpCode = returnErrorContent ? response.StatusCode : HttpStatusCode.OK };
                    }
                    else
                    {
                        // The error text carries the request id, status code and reason phrase, so
                        // it can be matched with the "GETs" trace.
                        string errString = string.Format("GetServerResponseAsync {0} failed with {1}, {2}", taskId, response.StatusCode, response.ReasonPhrase);
                        // The error is published before logging and before returning null; every
                        // public GET helper maps that null to default, false or null.
                        _messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.Error, new ChatServiceException(errString), "GetServerResponseAsync"));
                        Mvx.TaggedError("[NS]", errString);
                        return null;
                    }
                }
            };
            // This method is not async and returns the wrapper's task directly. The third
            // argument, null, matches the value the lambda returns on failure.
            return WebTask.WrapRunAndSignalBusy(doWork, this, null, taskId, uri, callerName);
        }

        /// <summary>
        /// Posts a server response.
        /// </summary>
        /// <param name="uri">URI.</param>
        /// <param name="jsonData">JSON data.</param>
        /// <param name="token">Authentication token.</param>
        private async Task<HttpResponseInfo> PostGetServerResponseAsync(string uri, string jsonData, string token = null, [CallerMemberName] string callerName = "")
        {
            // Draws from the same counter as the other methods, so GET, POST, PUT and DELETE ids
            // form one sequence.
            int taskId = ++_netTaskId;
            Mvx.TaggedTrace("[NS]", ",POSTs,{0},{1}", taskId, uri);
            // Unlike the GET core, the wrapper's task is awaited here before the result is
            // returned.
            HttpResponseInfo returnValue = await WebTask.WrapRunAndSignalBusy(async () =>
                {
                    Stopwatch stopwatch = new Stopwatch();
                    // The token handler is always enabled for POST, so a null token is passed to
                    // the handler as it stands.
                    using (HttpClient client = HttpClientFactory.Instance.GetHttpClient(new OAuthMessageHandler(token, true)))
                    {
                        // The body is sent as UTF-8 with content type application/json. The public
                        // wrappers default jsonData to "", which sends an empty body.
                        HttpResponseMessage response = await client.PostAsync(uri, new StringContent(jsonData, Encoding.UTF8, "application/json"));
                        // Passing false means a POST never asks the policy manager to accept error
                        // content.
                        if (_policyManager.IsValidResponse(response, false))
                        {
                            string responseString = await response.Content.ReadAsStringAsync();
                            Mvx.TaggedTrace("[NS]", ",POST,{0},[{1}],{2},{3}", taskId, uri, responseString == null ? "NULL" : responseString.Length.ToString(), stopwatch.ElapsedMilliseconds);
                            // Keeps the real status code and derives success from it, which is why
                            // the POST helpers can report false on an accepted response.
                            return new HttpResponseInfo(response.IsSuccessStatusCode) { ResponseString = responseString, HttpCode = response.StatusCode };
                        }
                        else
                        {
                            string errString = string.Format("PostGetServerResponseAsync {0} failed with {1}, {2}", taskId, response.StatusCode, response.ReasonPhrase);
                            _messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.Error, new ChatServiceException(errString), "PostGetServerResponseAsync"));
                            Mvx.TaggedError("[NS]", errString);
                        }
                    }
                    // Reached only after a rejection has been published and logged.
                    return null;
                }, this, null, taskId, uri, callerName);
            return returnValue;
        }

        /// <summary>
        /// Puts server object and gets back a server object.
        /// </summary>
        /// <param name="uri">URI.</param>
        /// <param name="jsonData">JSON data.</param>
        /// <param name="token">Authentication token.</param>
        /// <param name="callerName">Caller name. Used for debug only</param>
        /// <param name="ctqContext">Connection telemetry tracker</param>
        public async Task<T> PutServerStringGetObjectAsync<T>(string uri, string jsonData = "", string token = null, [CallerMemberName] string callerName = "", CTQContext ctqContext = null)
        {
            // Records the telemetry stage; the PUT request logic is written inline rather than
            // through a shared core method.
            ctqContext.AddCTQStage("", "PutServerStringGetObjectAsync");
            int taskId = ++_netTaskId;
            Mvx.TaggedTrace("[NS]", ",PUTs,{0},{1}", taskId, uri);

            HttpResponseInfo resp = await WebTask.WrapRunAndSignalBusy(async () =>
                {
                    Stopwatch stopwatch = new Stopwatch();
                    using (HttpClient client = HttpClientFactory.Instance.GetHttpClient(new OAuthMessageHandler(token, true)))
                    {
                        HttpResponseMessage response = await client.PutAsync(uri, new StringContent(jsonData, Encoding.UTF8, "application/json"));
                        // Traced as soon as the response headers arrive and before the policy
                        // check. The length slot stays empty; the trace after the body read adds
                        // the length.
                        Mvx.TaggedTrace("[NS]", ",PUT,{0},[{1}],,{2}", taskId, uri, stopwatch.ElapsedMilliseconds);
                        if (_policyManager.IsValidResponse(response, false))
                        {
                            string responseString = await response.Content.ReadAsStringAsync();
                            Mvx.TaggedTrace("[NS]", ",PUT,{0},[{1}],{2},{3}", taskId, uri, responseString == null ? "NULL" : responseString.Length.ToString(), stopwatch.ElapsedMilliseconds);
                            return new HttpResponseInfo(response.IsSuccessStatusCode) { ResponseString = responseString, HttpCode = response.StatusCode };
                        }
                        else
                        {
                            string errString = string.Format("PutServerStringGetObjectAsync {0} failed with {1}, {2}", taskId, response.StatusCode, response.ReasonPhrase);
                            _messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.Error, new ChatServiceException(errString), "PutServerStringGetObjectAsync"));
                            Mvx.TaggedError("[NS]", errString);
                        }
                    }
                    return null;
                }, this, null, taskId, uri, callerName);

            // A null response and a null body both collapse to an empty string.
            string returnedJson = resp != null ? resp.ResponseString ?? string.Empty : string.Empty;
            // An empty body skips deserialization and returns default(T): null for reference
            // types, and 0 or false for types such as int or bool.
            return !string.IsNullOrEmpty(returnedJson) ? JsonConvertHelpers.DeserializeObject<T>(returnedJson, true) : default(T);
        }

        /// <summary>
        /// Puts server object.
        /// </summary>
        /// <param name="uri">URI.</param>
        /// <param name="jsonData">JSON data.</param>
        /// <param name="token">Authentication token.</param>
        /// <param name="callerName">Caller name. Used for debug only</param>
        public async Task<string> PutServerStringAsync(string uri, string jsonData, string token = null, [CallerMemberName] string callerName = "")
        {
            int taskId = ++_netTaskId;
            Mvx.TaggedTrace("[NS]", ",PUTs,{0},{1}", taskId, uri);
            // The third wrapper argument, string.Empty, matches the value the lambda returns on
            // rejection.
            string returnValue = await WebTask.WrapRunAndSignalBusy(async () =>
                {
                    Stopwatch stopwatch = new Stopwatch();
                    using (HttpClient client = HttpClientFactory.Instance.GetHttpClient(new OAuthMessageHandler(token, true)))
                    {
                        HttpResponseMessage response = await client.PutAsync(uri, new StringContent(jsonData, Encoding.UTF8, "application/json"));
                        Mvx.TaggedTrace("[NS]", ",PUT,{0},[{1}],,{2}", taskId, uri, stopwatch.ElapsedMilliseconds);
                        if (_policyManager.IsValidResponse(response, false))
                        {
                            // On acceptance only the Location header is returned and the body is
                            // never read. An accepted response without Location gives "".
                            return response.Headers.Location != null ? response.Headers.Location.ToString() : string.Empty;
                        }
                        else
                        {
                            // Only this method reads the body on failure and quotes it in the
                            // error text.
                            string responseContent = await response.Content.ReadAsStringAsync();
                            var errString = string.Format("PutServerStringAsync {0} failed with {1}, {2}, '{3}'", taskId, response.StatusCode, response.ReasonPhrase, responseContent);
                            _messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.Error, new ChatServiceException(errString), "PutServerStringAsync"));
                            Mvx.TaggedError("[NS]", errString);
                        }
                    }
                    // The rejection result is also empty, so an empty return value cannot tell an
                    // accepted response without a Location header from a rejected one.
                    return string.Empty;
                }, this, string.Empty, taskId, uri, callerName);
            return returnValue;
        }

        /// <summary>
        /// Deletes a server area.
        /// </summary>
        /// <param name="uri">URI.</param>
        /// <param name="token">Authentication token.</param>
        public async Task<bool> DeleteServerAsync(string uri, string token = null, [CallerMemberName] string callerName = "")
        {
            int taskId = ++_netTaskId;
            Mvx.TaggedTrace("[NS]", ",DELETEs,{0},{1}", taskId, uri);
            // The third wrapper argument, false, matches the value the lambda returns on
            // rejection.
            bool returnValue = await WebTask.WrapRunAndSignalBusy(async () =>
                {
                    Stopwatch stopwatch = new Stopwatch();
                    using (HttpClient client = HttpClientFactory.Instance.GetHttpClient(new OAuthMessageHandler(token, true)))
                    {
                        HttpResponseMessage response = await client.DeleteAsync(uri);
                        Mvx.TaggedTrace("[NS]", ",DELETE,{0},[{1}],,{2}", taskId, uri, stopwatch.ElapsedMilliseconds);
                        // Success is purely the policy manager's verdict; the response body is
                        // ignored.
                        if (_policyManager.IsValidResponse(response, false))
                            return true;
                        else
                        {
                            string errString = string.Format("DeleteServerAsync {0} failed with {1}, {2}", taskId, response.StatusCode, response.ReasonPhrase);
                            _messenger.Publish(new ConnectionMessage(this, ConnectionMessageType.Error, new ChatServiceException(errString), "DeleteServerAsync"));
                            Mvx.TaggedError("[NS]", errString);
                        }
                    }
                    return false;
                }, this, false, taskId, uri, callerName);
            return returnValue;
        }
    }
}
