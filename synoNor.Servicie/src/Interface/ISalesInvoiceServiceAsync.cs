/*
 * Declares the async contract for sales invoices and dispatches. It covers a filtered, paged
 * register list, approval and disapproval by dispatch id, report, GST and charge detail reads, and
 * dispatch data transfer. Most reads return typed result models, while a few return dynamic, whose
 * member access is only checked at runtime.
 */
using DAL.Models;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace synoNor.Servicie.Interface
{
    public interface ISalesInvoiceServiceAsync
    {
        /// <summary>
        /// All filters are positional, and several neighbours share a type (long, int, string,
        /// Guid, bool), so swapping two arguments still compiles. Dates arrive as strings, which
        /// leaves their parsing to the implementation. PageNumber together with PageSize select one
        /// page of rows.
        /// </summary>
        Task<IEnumerable<SetSalesInvoiceList>> GetSalesInvoiceRegisterList(
            Guid PurchaseItemId,
             Guid CustomerId,
              long DispatchId,
              string ItemName,
              string DateFrom, string DateTo,
              long SeriesID,
              long PageNumber,
              long PageSize,
              long UserId,
              long EntityId, string PlantId, int APP, int PrintCustomerCode
            , int pageCon_ApproveLevel, Guid castingId, string challanNo, string castingName,
            bool isExport, bool isCancel, int condOfSupply, int isProforma);

        Task<IEnumerable<SetSalesInvoiceItemList>> GetSalesInvoiceItemList(long DispatchId);
        Task<int> ApproveSalesInvoice(long DispatchId, long UserId, string UserType, int pageCon_ApproveLevel);
        Task<int> DisapproveSalesInvoice(long DispatchId, long UserId, string Reason, int pageCon_ApproveLevel);
        Task<IEnumerable<SetDispatchSlipNo>> GetAllDispatchSlipNo(GetDispatchSlipNo getDispatchSlipNo);
        /// <summary>
        /// Takes int ids where sibling members take long, so a long DispatchId needs an explicit
        /// cast. procesId may be omitted, and when called through this interface its null default
        /// comes from here.
        /// </summary>
        Task<IEnumerable<dynamic>> GetDispatchItemDetails(int dispatchId, int entityId, Guid? procesId = null);
        Task<IEnumerable<SetInvoiceTitle>> Fetch_InvoiceTitle(int TypeofInvoice);
        Task<string> Update_InvoiceReport(long EntityId, long DispatchId);
        /// <summary>
        /// The three flags are adjacent positional bools, easy to mix up at call sites.
        /// </summary>
        Task<string> Fetch_InvoiceReport(long EntityId, long DispatchId, bool IsCastCodeEnable, bool IsHeatwise, bool IsInwardBatchWise);
        Task<IEnumerable<SetGSTDetails>> Fetch_GSTDetails(long DispatchId);
        Task<IEnumerable<SetChargeDetails>> Fetch_ChargeDetails(long DispatchId);
        Task<IEnumerable<SetGSTDetails>> Fetch_APCDetails(long DispatchId);
        Task<IEnumerable<SetCustomLabelText>> Fetch_CustomLabelText(long EntityId, string ModuleName);
        Task<IEnumerable<dynamic>> Fetch_CompanyDetail(long EntityId);
        Task<IEnumerable<SetCompanyDetail>> FetchExportSignConfigarationSettings(long EntityId, int ExportImageDisplayId);

        /// <summary>
        /// Uses the fully qualified DAL.Models.InvoiceNoRequestContext, as this file also imports
        /// synoNor.Common request models.
        /// </summary>
        Task<IEnumerable<dynamic>> GetDispatchData(DAL.Models.InvoiceNoRequestContext obj);
        /// <summary>
        /// Shares its request type with GetDispatchData but returns only an int status.
        /// </summary>
        Task<int> DispatchTransferStatusUpdate(DAL.Models.InvoiceNoRequestContext obj);
        Task<string> SendDispatchDataToNodeze(DAL.Models.InvoiceNoRequestContext obj);
    }
}
