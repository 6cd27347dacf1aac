/*
 * Carries a database name and a backup location, both null until assigned.
 */
namespace synoNor.Common.Models.Request
{
    public class DatabaseBackupRequest
    {
        public string DatabaseName { get; set; }
        public string DatabaseBackupLocation { get; set; }
    }
}
