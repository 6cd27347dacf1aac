namespace CommonUtilities
{
    public enum ApplicationDataDirectory
    {
        CommonApplicationData
    }
}
