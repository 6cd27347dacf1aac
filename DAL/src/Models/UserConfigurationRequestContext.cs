namespace DAL.Models
{
    /// <summary>
    /// Super admin check, configuration edits and login history updates.
    /// </summary>
    public partial class UserConfigurationRequestContext
    {
        public string Password { get; set; }
        public int ConfigId { get; set; }
        public string ConfigValue { get; set; }
        public int UserId { get; set; }
        public long UserLoginHistoryId { get; set; }
    }
}
