/*
 * Describes one test certificate to write: number, dates, dispatch, customer, casting, metal,
 * heat, template, cycle, plant and remarks, plus a list of per-heat property readings.
 */
using System;
using System.Collections.Generic;

namespace DAL.Models.Request
{
    public partial class TestCertificateRequestContext
    {
        public int TestCertificateId { get; set; }
        public string TCNo { get; set; }
        public DateTime TCDate { get; set; }
        public DateTime DispatchDate { get; set; }
        public int DispatchID { get; set; }
        public Guid CustomerId { get; set; }
        public Guid CastingId { get; set; }
        public int MetalId { get; set; }
        public string HeatNo { get; set; }
        public int TemplateId { get; set; }
        public int CycleId { get; set; }
        public int EntityId { get; set; }
        public string PlantId { get; set; }
        public int SeriesType { get; set; }
        public int Parameter { get; set; }
        public string Remarks { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// PropertyDetails has no initializer, so it stays null until a caller assigns a list of
        /// TCPropertyDetail.
        /// </summary>
        public List<TCPropertyDetail> PropertyDetails { get; set; }
    }
}
