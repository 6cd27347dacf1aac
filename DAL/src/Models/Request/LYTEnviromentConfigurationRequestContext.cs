namespace DAL.Models.Request
{
    /// <summary>
    /// One configuration setting of an entity to change.
    /// </summary>
    public partial class LYTEnviromentConfigurationRequestContext
    {
        public int EntityId { get; set; }
        public string ConfigName { get; set; }
        public string ConfigValue { get; set; }
    }
}
