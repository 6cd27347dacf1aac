/*
 * Holds month, year, page, template and series values beside a configuration name and value pair;
 * Flag defaults to false and the ints to zero when omitted.
 */
namespace DAL.Models.Request
{
    /// <summary>
    /// Filters and values of the environment configuration requests.
    /// </summary>
    public partial class EnviromentConfigurationRequestContext
    {
        public int EntityId { get; set; }
        public int UserId { get; set; }
        public int MonthNo { get; set; }
        public int YearNo { get; set; }
        public string PageName { get; set; }
        public string ConfigName { get; set; }
        public string ConfigValue { get; set; }
        public int SeriesType { get; set; }
        public int TemplateId { get; set; }
        public bool Flag { get; set; }
    }
}
