namespace synoNor.Common.Models.Request
{
    /// <summary>
    /// Body parameter holding a value of any type, fixed at construction; the setter is private, so
    /// it cannot be reassigned afterwards.
    /// </summary>
    public class RequestBodyParameter : RequestParameter
    {
        /// <summary>
        /// Request body property value.
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestBodyParameter"/> class.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="value">The parameter value.</param>
        public RequestBodyParameter(string name, object value) : base(name)
        {
            Value = value;
        }
    }
}
