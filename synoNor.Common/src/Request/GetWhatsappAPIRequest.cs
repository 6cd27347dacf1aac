/*
 * Carries a WhatsApp request: a mobile number, entity, user and configuration ids, a customer
 * Guid, and many optional text fields such as PO, invoice, heat and breakdown details. Any field
 * the caller leaves out stays null.
 */
using System;

namespace synoNor.Common.Models.Request
{
   public class GetWhatsappAPIRequest
	{
		public bool IsTest { get; set; } = false;
		public string MobileNo { get; set; }
		public int EntityId { get; set; }
		public int UserId { get; set; }
		public int WhatsappConfigId { get; set; }
		public string PONo { get; set; }
		public string SupplierName { get; set; }
		/// <summary>
		/// Amount, Date and the time values are strings, so the caller formats them before setting
		/// them.
		/// </summary>
		public string Amount { get; set; }
		public string Currency { get; set; }
		public string UserName { get; set; }
		public string InvoiceNo { get; set; }
		public string CustomerName { get; set; }
		public string IndentNo { get; set; }
		public Guid CustomerId { get; set; }
		public string HeatNo { get; set; }
		public string DelayTime { get; set; }
		public string TotalTime { get; set; }
		public string MaxTime { get; set; }
		public string DelayReason { get; set; }
		public string Melter { get; set; }
		public string CompanyName { get; set; }
		public string EquipmentName { get; set; }
		public string BreakDownTime { get; set; }
		public string Reason { get; set; }
		public string Remarks { get; set; }
		public string Percentage { get; set; }
		public string Date { get; set; }
		public string ShortDescription { get; set; }
	}
}
