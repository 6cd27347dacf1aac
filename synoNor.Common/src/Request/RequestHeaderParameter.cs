namespace synoNor.Common.Models.Request
{
    /// <summary>
    /// Header parameter whose value is fixed at construction; the setter is private, so it cannot
    /// be reassigned afterwards.
    /// </summary>
    public class RequestHeaderParameter : RequestParameter
    {
        /// <summary>
        /// Value of the request header parameter.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestHeaderParameter"/> class.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="value">The parameter value.</param>
        public RequestHeaderParameter(string name, string value) : base(name)
        {
            Value = value;
        }
    }
}
