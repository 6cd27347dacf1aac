namespace synoNor.Servicie.Interface
{
    /// <summary>
    /// Contract of the core service; CoreController holds it and calls no member yet.
    /// </summary>
    public interface ICoreServiceAsync
    {
    }
}
