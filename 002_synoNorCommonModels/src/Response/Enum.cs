using System.ComponentModel;

namespace synoNor.Common.Models.Response
{
    public enum ResponseStatus
    {
        [Description("Success")]
        Success = 0,

        [Description("Failed")]
        Failure = 1,

        [Description("Invalid Input")]
        InvalidInput = 2,

        [Description("Exception")]
        Exception = 3,

        // Other names the controllers answer with, each standing for one of the four above.
        OK = Success, Ok = Success, SUCCESS = Success, Data = Success, Normal = Success,
        Failed = Failure, FAILURE = Failure, FAIL = Failure, Warning = Failure,
        BadRequest = InvalidInput, INVALID_DATA = InvalidInput, InValidData = InvalidInput, ValidationError = InvalidInput, NotFound = InvalidInput,
        Error = Exception, ServerError = Exception, INTERNAL_ERROR = Exception, UnknownError = Exception, ApplicationException = Exception
    }

    public enum MaterialType
    {
        [Description("Charging")]
        Charging = 1,

        [Description("BOQ")]
        BOQ = 2,

        [Description("Molding")]
        Molding = 3,

        [Description("Issue As Consumed")]
        IssueAsConsumed = 4
    }

    
}
