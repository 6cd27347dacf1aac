namespace synoNor.Common.Models.Request
{
    /// <summary>
    /// Named parameter of an outgoing API request.
    /// </summary>
    public abstract class RequestParameter
    {
        public string Name { get; private set; }

        protected RequestParameter(string name)
        {
            Name = name;
        }
    }
}
