using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    /// <summary>
    /// The server's settings: backup folder, address and port; table ServerConfiguration, one row
    /// (the seeded 1), which a save of the backup folder updates.
    /// </summary>
    public partial class ServerConfiguration : EntityBase
    {
        [Key]
        public int ServerConfigurationId { get; set; } = 1;
        public string DatabaseBackupFilePath { get; set; }
    }
}
