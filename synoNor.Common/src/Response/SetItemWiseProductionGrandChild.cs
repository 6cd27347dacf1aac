/*
 * Groups production and rejection detail lists into one object for a nested item-wise production
 * view.
 */
using System.Collections.Generic;

namespace synoNor.Common.Models.Response
{
    public class SetItemWiseProductionGrandChild
    {
        public List<ProductionDetail> productionDetails { get; set; }

        public List<RejectionDetail> rejectionDetails { get; set; }


        /// <summary>
        /// Both lists are created empty here, so callers can Add to them or iterate them without a
        /// null check.
        /// </summary>
        public SetItemWiseProductionGrandChild()
        {
            productionDetails = new List<ProductionDetail>();
            rejectionDetails = new List<RejectionDetail>();
        }
    }
}
