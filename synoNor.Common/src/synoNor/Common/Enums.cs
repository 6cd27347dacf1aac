/*
 * Shared enums for schedule intervals, XML input kind, calendar months, form mode and application
 * data directory scope.
 */
namespace synoNor.Common
{
    public enum ScheduleInterval
    {
        Daily,
        Weekly,
        Quarterly,
        Yearly
    }
    
    /// <summary>
    /// ReadConfigurationSettings passes XmlFile to signal that its argument is a file path.
    /// </summary>
    public enum XmlInputType
    {
        XmlString,
        XmlFile
    }
    
    public enum Month
    {
        /// <summary>
        /// Starting at 1 makes each value equal DateTime.Month, so March is 3 and December is 12.
        /// </summary>
        January = 1,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }
    
    public enum FormMode
    {
        Insert,
        Update
    }
    
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]    
    public enum ApplicationDataDirectory
    {
        Local,
        Common
    }
}
