using System;

namespace DAL.Models.Request
{
    /// <summary>
    /// A casting row of the pouring batch grid.
    /// </summary>
    public partial class dgvbatch
    {
        public string CastingID { get; set; }
        public string CastingName { get; set; }
        public string PatternId { get; set; }
        public string MoldTypeId { get; set; }
        public long MetalId { get; set; }
        public double NetWeight { get; set; }
        public double GrossWeight { get; set; }
        public int ProdQnty { get; set; }
        public int Cavity { get; set; }
        public string HeatCode { get; set; }
    }

    /// <summary>
    /// A casting row of the production (die) batch grid.
    /// </summary>
    public partial class dt_batch
    {
        public string CastingID { get; set; }
        public double NetWeight { get; set; }
        public double GrossWeight { get; set; }
        public int ProdQnty { get; set; }
    }

    /// <summary>
    /// A casting row of the production casting grid.
    /// </summary>
    public partial class dt_casting_detail
    {
        public string Casting_ID { get; set; }
        public double Weight { get; set; }
        public double GrossWeight { get; set; }
        public int ProductionQty { get; set; }
    }

    /// <summary>
    /// An item consumed by a pouring (bill of quantities row).
    /// </summary>
    public partial class PouringBOQ
    {
        public Guid PurchaseItemId { get; set; }
        public string ItemName { get; set; }
        public string CastingID { get; set; }
        public double Qty { get; set; }
        public double Stock { get; set; }
    }

    /// <summary>
    /// A runner and riser return of a pouring.
    /// </summary>
    public partial class PouringRR
    {
        public Guid PurchaseItemId { get; set; }
        public string ItemName { get; set; }
        public double RRQty { get; set; }
    }

    /// <summary>
    /// A core consumed by a pouring.
    /// </summary>
    public partial class PouringCore
    {
        public Guid CoreId { get; set; }
        public string CastingID { get; set; }
        public string MoldTypeId { get; set; }
        public int Qty { get; set; }
    }

    /// <summary>
    /// A mold type used by a pouring with the molds poured.
    /// </summary>
    public partial class PouringMoldType
    {
        public string MoldTypeId { get; set; }
        public string CastingID { get; set; }
        public int PourQty { get; set; }
    }

    /// <summary>
    /// A pattern and mold type row of the pouring, with the molds poured from it.
    /// </summary>
    public partial class PouringMoldTypeIdXML
    {
        public string MoldTypeId { get; set; }
        public Guid PatternId { get; set; }
        public Guid MoldType { get; set; }
        public string CastingID { get; set; }
        public string BatchNo { get; set; }
        public int PourQty { get; set; }
    }

    /// <summary>
    /// A heat code given to castings of a pouring.
    /// </summary>
    public partial class PouringHeatCodeDetail
    {
        public string CastingID { get; set; }
        public string HeatCode { get; set; }
        public int Qty { get; set; }
    }

    /// <summary>
    /// An image attached to (or removed from) a pouring.
    /// </summary>
    public partial class PouringImage
    {
        public string Photo { get; set; }
        public int SrNo { get; set; }
    }

    /// <summary>
    /// A helper who worked on the pouring.
    /// </summary>
    public partial class PouringHelper
    {
        public int OperatorID { get; set; }
        public string OperatorName { get; set; }
    }
}
