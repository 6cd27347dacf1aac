namespace synoNor.Common.Models.Response
{
    /// <summary>
    /// Response status as the report actions name it; cast to ResponseStatus (Ok is Success).
    /// </summary>
    public enum eResponseStatus
    {
        Ok = ResponseStatus.Success
    }
}
