/*
 * Wraps an API result around a ResponseStatus value. The base constructor maps that status onto
 * IsSuccess, IsExceptionOccured and an HTTP status code, and the generic subclass adds a payload
 * while reusing the same mapping.
 */
using System.Net;

namespace synoNor.Common.Models.Response
{
    public class HttpResponse
    {
        public bool IsSuccess { get; set; }
        public bool IsExceptionOccured { get; set; }
        public string Status { get; set; }
        public HttpStatusCode StatusCode { get; set; }
        public string Message { get; set; }

        public HttpResponse(ResponseStatus responseStatus)
        {
            Status = responseStatus.ToString();
            // Any ResponseStatus value not named in a case leaves IsSuccess and IsExceptionOccured
            // false and StatusCode at its enum default of 0, while Status still holds the value's
            // name.
            switch (responseStatus)
            {
                case ResponseStatus.Success: case ResponseStatus.OK: case ResponseStatus.Ok: case ResponseStatus.SUCCESS: case ResponseStatus.Data: case ResponseStatus.Normal:
                    IsSuccess = true;
                    StatusCode = HttpStatusCode.OK;
                    break;
                // Failure statuses still report HTTP 200, so only IsSuccess tells the caller that
                // the operation failed.
                case ResponseStatus.Failure: case ResponseStatus.Failed: case ResponseStatus.FAILURE: case ResponseStatus.FAIL:
                    IsSuccess = false;
                    StatusCode = HttpStatusCode.OK;
                    break;
                // NotFound and Warning are grouped with the input errors, so both yield 400 rather
                // than a status of their own.
                case ResponseStatus.InvalidInput: case ResponseStatus.BadRequest: case ResponseStatus.INVALID_DATA: case ResponseStatus.InValidData: case ResponseStatus.ValidationError: case ResponseStatus.NotFound: case ResponseStatus.Warning:
                    IsSuccess = false;
                    StatusCode = HttpStatusCode.BadRequest;
                    break;
                case ResponseStatus.Exception: case ResponseStatus.Error: case ResponseStatus.ServerError: case ResponseStatus.INTERNAL_ERROR: case ResponseStatus.UnknownError: case ResponseStatus.ApplicationException:
                    IsSuccess = false;
                    IsExceptionOccured = true;
                    StatusCode = HttpStatusCode.InternalServerError;
                    break;
            }
        }
    }
    public class HttpResponse<T> : HttpResponse
    {
        public T ResponseModel { get; set; }

        /// <summary>
        /// The parameterless and payload-only constructors both assume Success, so IsSuccess is
        /// true and StatusCode is 200 unless the caller changes them afterwards.
        /// </summary>
        public HttpResponse() : base(ResponseStatus.Success)
        {
        }

        public HttpResponse(T responseModel) : base(ResponseStatus.Success)
        {
            ResponseModel = responseModel;
        }

        public HttpResponse(ResponseStatus responseStatus, T responseModel) : base(responseStatus)
        {
            ResponseModel = responseModel;
        }
    }
}
