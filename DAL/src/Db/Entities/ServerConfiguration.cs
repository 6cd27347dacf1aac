using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    /// <summary>
    /// The server's settings: backup folder, address and port; table ServerConfiguration.
    /// </summary>
    public partial class ServerConfiguration : EntityBase
    {
        [Key]
        public int ServerConfigurationId { get; set; }
        public string DatabaseBackupFilePath { get; set; }
    }
}
