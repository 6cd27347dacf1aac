namespace synoNor.Common
{
    /// <summary>
    /// Texts of the messages the services hand back to the user.
    /// </summary>
    public static class MessageBoxMessages
    {
        public static string Func_WA_NoDataFound(string subject)
        {
            return "No data found for " + subject + ".";
        }
    }
}
