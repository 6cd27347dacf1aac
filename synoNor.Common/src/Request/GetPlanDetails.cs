/*
 * Carries the plan lookup keys. PlanDate and PlanMasterID are strings, and this type does no
 * parsing of them.
 */
namespace synoNor.Common.Models.Request
{
    public class GetPlanDetails
    {
        #region Public Properties

        public string PlanDate { get; set; }
        public string PlanMasterID { get; set; }
        public string PlantId { get; set; }
        public long EntityId { get; set; }

        #endregion //Public Properties
    }
}
