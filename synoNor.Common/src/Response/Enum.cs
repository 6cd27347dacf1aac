/*
 * Defines the response status codes and the material types, with display text in Description
 * attributes on the main members.
 */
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

        // Other names the controllers answer with; HttpResponse treats each as one of the four above.
        OK, Ok, SUCCESS, Data, Normal,
        Failed, FAILURE, FAIL,
        BadRequest, INVALID_DATA, InValidData, ValidationError, NotFound, Warning,
        Error, ServerError, INTERNAL_ERROR, UnknownError, ApplicationException
    }

    /// <summary>
    /// No member is 0, so default(MaterialType) matches no named value.
    /// </summary>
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
