/*
 * Sends REST calls to a fixed base URL with RestSharp, using a password or refresh-token grant to
 * obtain a Token that is cached in _Token and persisted as XML at _TokenFilePath. Each verb method
 * builds a fresh client and request, adds a bearer header from GetToken when the call is
 * authorized, and expects the body to deserialize into an HttpResponse<T> envelope. On a 401 for
 * an authorized call it runs RefreshTokenAsync with the current token and, if that succeeds,
 * repeats the whole call. Any other non-200 status, or a body that does not deserialize, yields a
 * new envelope with IsSuccess false and the status code.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Common.Other;
using RestSharp;
using System;
using System.Net;
using System.Threading.Tasks;

namespace synoNor.Common.Helper
{
    public class ApiClient
    {
        private string _ApiBaseUrl;
        private string _TokenFilePath;
        /// <summary>
        /// Cached token: it stays null until GetToken loads the file or WriteTokenToFile saves a
        /// new one, and it is reset to null when saving fails so the next GetToken reads the file
        /// again.
        /// </summary>
        private Token _Token;

        public ApiClient(
            string apiBaseUrl,
            string tokenFilePath)
        {
            _ApiBaseUrl = apiBaseUrl;
            _TokenFilePath = tokenFilePath;
        }

        /// <summary>
        /// Returns null when the server answers anything but 200 or sends no token body.
        /// </summary>
        public async Task<Token> RequestTokenAsync(
            string username,
            string password,
            int entityId)
        {
            RestClient _restClient = GetRestClient();

            RestRequest _restRequest = GetRestRequest(
                resource: "token",
                method: Method.POST);

            _restRequest.AddHeader(
                name: "Content-Type",
                value: "application/x-www-form-urlencoded");

            _restRequest.AddParameter(
                name: "username",
                value: username);

            _restRequest.AddParameter(
                name: "password",
                value: password);

            _restRequest.AddParameter(
                name: "entity_id",
                value: entityId);

            _restRequest.AddParameter(
                name: "grant_type",
                value: "password");


            var response = await _restClient.ExecuteTaskAsync<Token>(_restRequest).ConfigureAwait(continueOnCapturedContext: false);

            if (response.StatusCode != HttpStatusCode.OK || response.Data == null) return null;

            WriteTokenToFile(response.Data);

            // Returns the cache instead of response.Data, so a token the server issued still comes
            // back as null when writing it to the file failed.
            return _Token;
        }

        /// <summary>
        /// CanRefreshToken blocks the refresh while the token was last refreshed fewer than
        /// expires_in seconds ago; in that case TokenExpiredException is thrown and propagates out
        /// of any verb method that reached this from a 401.
        /// </summary>
        public async Task<bool> RefreshTokenAsync(Token token)
        {
            if (!CanRefreshToken(token)) throw new TokenExpiredException();

            RestClient _restClient = GetRestClient();

            RestRequest _restRequest = GetRestRequest(
                resource: "token",
                method: Method.POST);

            _restRequest.AddHeader(
                name: "Content-Type",
                value: "application/x-www-form-urlencoded");


            // Only the refresh_token of the given token is sent; the new token in the response
            // replaces it entirely.
            _restRequest.AddParameter(
                name: "refresh_token",
                value: token.refresh_token);

            _restRequest.AddParameter(
                name: "grant_type",
                value: "refresh_token");


            var response = await _restClient.ExecuteTaskAsync<Token>(_restRequest).ConfigureAwait(continueOnCapturedContext: false);

            // On failure the cached and stored token are left unchanged.
            if (response.StatusCode != HttpStatusCode.OK) return false;

            if (response.Data == null) return false;

            WriteTokenToFile(response.Data);

            // True is returned even when the file write failed; in that case _Token is null and
            // the next GetToken reloads from the file.
            return true;
        }

        public async Task<HttpResponse<T>> GetAsync<T>(
            bool isAuthorizedRequest,
            string resource)
        {
            // Forwards with a null header array, so the request carries no extra headers.
            return await GetAsync<T>(
                isAuthorizedRequest,
                resource,
                headerParameters: null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<HttpResponse<T>> GetAsync<T>(
            bool isAuthorizedRequest,
            string resource,
            params RequestHeaderParameter[] headerParameters)
        {
            RestClient _restClient = GetRestClient();

            RestRequest _restRequest = GetRestRequest(
                resource: resource,
                method: Method.GET);

            // GetToken runs before anything is sent, so with no cached token and an empty or
            // unreadable token file the call throws TokenNotFoundException instead of reaching the
            // server.
            if (isAuthorizedRequest) _restRequest.AddBearerAuthorizationHeader(GetToken());

            if (!headerParameters.IsNullOrEmpty())
            {
                foreach (var headerParameter in headerParameters)
                    _restRequest.AddHeader(
                        name: headerParameter.Name,
                        value: headerParameter.Value);
            }

            // The body itself is deserialized as HttpResponse<T>, so the server's JSON must have
            // the envelope shape; IsSuccess and the other fields come from the server.
            var response = await _restClient.ExecuteTaskAsync<HttpResponse<T>>(_restRequest).ConfigureAwait(continueOnCapturedContext: false);

            // Any status other than 200, including other 2xx codes such as 201 or 204, takes the
            // failure path.
            if (response.StatusCode != HttpStatusCode.OK)
            {
                if (isAuthorizedRequest && IsUnauthorized(response))
                {
                    // The retry is a full recursive call, so if it also gets a 401 it refreshes
                    // and retries again, and this repeats as long as each refresh succeeds.
                    if (await RefreshTokenAsync(GetToken()).ConfigureAwait(continueOnCapturedContext: false))
                    {
                        return await GetAsync<T>(
                            isAuthorizedRequest,
                            resource,
                            headerParameters).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }

                // Reached for non-401 failures and for a 401 whose refresh returned false; the
                // caller gets an envelope instead of an exception.
                return new HttpResponse<T>()
                {
                    IsSuccess = false,
                    StatusCode = response.StatusCode
                };
            }

            // A 200 whose body did not deserialize still counts as a failure, so IsSuccess is
            // false with StatusCode OK.
            if (response.Data == null) return new HttpResponse<T>()
            {
                IsSuccess = false,
                StatusCode = response.StatusCode
            };

            return response.Data;
        }


        public async Task<HttpResponse<T>> PostAsync<T>(
            bool isAuthorizedRequest,
            string resource,
            Object bodyData)
        {
            // Forwards with a null parameter array, so only bodyData is sent.
            return await PostAsync<T>(
                isAuthorizedRequest,
                resource,
                bodyData: bodyData,
                bodyParameters: null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<HttpResponse<T>> PostAsync<T>(
            bool isAuthorizedRequest,
            string resource,
            Object bodyData,
            params RequestBodyParameter[] bodyParameters)
        {
            RestClient _restClient = GetRestClient();

            RestRequest _restRequest = GetRestRequest(
                resource: resource,
                method: Method.POST);

            if (isAuthorizedRequest) _restRequest.AddBearerAuthorizationHeader(GetToken());

            // AddBody serializes the object in the request's RequestFormat, which GetRestRequest
            // sets to JSON by default.
            if (bodyData != null) _restRequest.AddBody(bodyData);

            if (!bodyParameters.IsNullOrEmpty())
            {
                // Each extra parameter is added to the request alongside the serialized body.
                foreach (var bodyParameter in bodyParameters)
                    _restRequest.AddParameter(
                        name: bodyParameter.Name,
                        value: bodyParameter.Value);
            }

            var response = await _restClient.ExecuteTaskAsync<HttpResponse<T>>(_restRequest).ConfigureAwait(continueOnCapturedContext: false);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                if (isAuthorizedRequest && IsUnauthorized(response))
                {
                    if (await RefreshTokenAsync(GetToken()).ConfigureAwait(continueOnCapturedContext: false))
                    {
                        // The retry resends the same bodyData and parameters with the refreshed
                        // token.
                        return await PostAsync<T>(
                            isAuthorizedRequest,
                            resource,
                            bodyData: bodyData,
                            bodyParameters: bodyParameters).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }

                return new HttpResponse<T>()
                {
                    IsSuccess = false,
                    StatusCode = response.StatusCode
                };
            }

            if (response.Data == null) return new HttpResponse<T>()
            {
                IsSuccess = false,
                StatusCode = response.StatusCode
            };

            return response.Data;
        }

        public async Task<HttpResponse<T>> PutAsync<T>(
            bool isAuthorizedRequest,
            string resource,
            Object bodyData)
        {
            return await PutAsync<T>(
                isAuthorizedRequest,
                resource,
                bodyData: bodyData,
                bodyParameters: null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<HttpResponse<T>> PutAsync<T>(
            bool isAuthorizedRequest,
            string resource,
            Object bodyData,
            params RequestBodyParameter[] bodyParameters)
        {
            RestClient _restClient = GetRestClient();

            RestRequest _restRequest = GetRestRequest(
                resource: resource,
                method: Method.PUT);

            // Authorization, refresh and retry behave as in PostAsync, differing only in the PUT
            // method.
            if (isAuthorizedRequest) _restRequest.AddBearerAuthorizationHeader(GetToken());

            if (bodyData != null) _restRequest.AddBody(bodyData);

            if (!bodyParameters.IsNullOrEmpty())
            {
                foreach (var bodyParameter in bodyParameters)
                    _restRequest.AddParameter(
                        name: bodyParameter.Name,
                        value: bodyParameter.Value);
            }

            var response = await _restClient.ExecuteTaskAsync<HttpResponse<T>>(_restRequest).ConfigureAwait(continueOnCapturedContext: false);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                if (isAuthorizedRequest && IsUnauthorized(response))
                {
                    if (await RefreshTokenAsync(GetToken()).ConfigureAwait(continueOnCapturedContext: false))
                    {
                        return await PutAsync<T>(
                            isAuthorizedRequest,
                            resource,
                            bodyData: bodyData,
                            bodyParameters: bodyParameters).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }

                return new HttpResponse<T>()
                {
                    IsSuccess = false,
                    StatusCode = response.StatusCode
                };
            }

            // A 200 with an unreadable body is reported as failure with StatusCode OK.
            if (response.Data == null) return new HttpResponse<T>()
            {
                IsSuccess = false,
                StatusCode = response.StatusCode
            };

            return response.Data;
        }

        public async Task<HttpResponse<T>> DeleteAsync<T>(
            bool isAuthorizedRequest,
            string resource)
        {
            return await DeleteAsync<T>(
                isAuthorizedRequest,
                resource,
                headerParameters: null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<HttpResponse<T>> DeleteAsync<T>(
            bool isAuthorizedRequest,
            string resource,
            params RequestHeaderParameter[] headerParameters)
        {
            RestClient _restClient = GetRestClient();

            RestRequest _restRequest = GetRestRequest(
                resource: resource,
                method: Method.DELETE);

            // Same token handling as GetAsync; GetToken can throw before the DELETE is sent.
            if (isAuthorizedRequest) _restRequest.AddBearerAuthorizationHeader(GetToken());

            if (!headerParameters.IsNullOrEmpty())
            {
                foreach (var headerParameter in headerParameters)
                    _restRequest.AddHeader(
                        name: headerParameter.Name,
                        value: headerParameter.Value);
            }

            var response = await _restClient.ExecuteTaskAsync<HttpResponse<T>>(_restRequest).ConfigureAwait(continueOnCapturedContext: false);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                if (isAuthorizedRequest && IsUnauthorized(response))
                {
                    if (await RefreshTokenAsync(GetToken()).ConfigureAwait(continueOnCapturedContext: false))
                    {
                        // A successful refresh repeats the DELETE with the same resource and
                        // headers.
                        return await DeleteAsync<T>(
                            isAuthorizedRequest,
                            resource,
                            headerParameters).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }

                return new HttpResponse<T>()
                {
                    IsSuccess = false,
                    StatusCode = response.StatusCode
                };
            }

            if (response.Data == null) return new HttpResponse<T>()
            {
                IsSuccess = false,
                StatusCode = response.StatusCode
            };

            return response.Data;
        }

        /// <summary>
        /// A token never refreshed (last_refreshed_on at DateTime.MinValue) always passes;
        /// otherwise elapsed seconds since last_refreshed_on are compared with expires_in, so 1800
        /// seconds elapsed with expires_in 3600 gives false and 3600 or more gives true.
        /// last_refreshed_on is compared against UtcNow and is therefore read as UTC.
        /// </summary>
        protected bool CanRefreshToken(Token token)
        {
            if (token.last_refreshed_on == DateTime.MinValue) return true;

            var _timeDifferenceInSeconds = (DateTime.UtcNow - token.last_refreshed_on).TotalSeconds;

            if (_timeDifferenceInSeconds >= token.expires_in) return true;

            return false;
        }

        /// <summary>
        /// Builds a new RestClient on every call; an empty base URL fails here at call time, not in
        /// the constructor.
        /// </summary>
        protected RestClient GetRestClient()
        {
            if (String.IsNullOrEmpty(_ApiBaseUrl)) throw new Exception("Api base url is empty");

            return new RestClient(_ApiBaseUrl);
        }

        /// <summary>
        /// JSON is the default format, which governs how AddBody serializes body objects.
        /// </summary>
        protected RestRequest GetRestRequest(
            string resource,
            Method method,
            DataFormat requestDataFormat = DataFormat.Json)
        {
            return new RestRequest(
                resource,
                method)
            {
                RequestFormat = requestDataFormat
            };
        }

        /// <summary>
        /// Loads the token from the XML file only when the cache is empty, so later calls reuse it
        /// until WriteTokenToFile replaces or clears it; a null result from deserializing throws
        /// TokenNotFoundException.
        /// </summary>
        protected Token GetToken()
        {
            if (_Token != null) return _Token;

            _Token = SerializeDeserializeHelper.XmlDeserializeToObject<Token>(
                _TokenFilePath,
                inputType: XmlInputType.XmlFile);

            if (_Token == null) throw new TokenNotFoundException();

            return _Token;
        }

        private void WriteTokenToFile(Token token)
        {
            // The cache takes the new token only when the XML write reports success, keeping
            // memory and file in step.
            if (SerializeDeserializeHelper.XmlSerialize(token, _TokenFilePath)) _Token = token; else _Token = null;
        }

        private bool IsUnauthorized(IRestResponse response)
        {
            // Only 401 triggers the refresh-and-retry path; 403 and other codes are returned as
            // plain failures.
            return response.StatusCode == HttpStatusCode.Unauthorized;
        }

    }
}
