// Stand-in for the licence manager: it always refuses, so GetLicenseInfo returns no licence info whatever it is given.
using System;

namespace License
{
    public class LicenseInfo
    {
        public DateTime? ActivatedOn { get; set; }
        public bool CanExpire { get; set; }
        public DateTime? CreatedOn { get; set; }
        public DateTime? ExpiresOn { get; set; }
        public string Id { get; set; }
        public string MachineId { get; set; }
        public int NotifyExpirationBeforeDays { get; set; }
        public int NumberOfUsers { get; set; }
        public int Period { get; set; }
        public string PlanType { get; set; }
        public int RemainingDays { get; set; }
        public string Status { get; set; }
    }

    public static class LicenseManager
    {
        public static LicenseInfo GetLicenseInfo(bool refresh, string connectionString, byte[] cerData)
        {
            return null;
        }
    }
}
