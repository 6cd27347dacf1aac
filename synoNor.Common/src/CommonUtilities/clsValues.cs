namespace CommonUtilities
{
    /// <summary>
    /// Values the whole program shares; holds the licence information read at sign-in.
    /// </summary>
    public class clsValues
    {
        public static clsValues Instance { get; } = new clsValues();

        public License.LicenseInfo licenseInfo { get; set; }
    }
}
