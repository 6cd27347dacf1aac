using System.ComponentModel.DataAnnotations;

namespace synoNor.Db.Entities
{
    /// <summary>
    /// A row of the ServerConfiguration table: where database backups are written.
    /// </summary>
    public class ServerConfiguration : EntityBase
    {
        [Key]
        public int ServerConfigurationId { get; set; }
        public string DatabaseBackupFilePath { get; set; }
    }
}
