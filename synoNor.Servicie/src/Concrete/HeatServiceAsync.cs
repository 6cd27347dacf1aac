/*
 * Serves heat (production batch) data by delegating to a generic entity service and a production
 * data provider, then shaping the results for callers. Reads come back in one of three ways: as
 * entities mapped through AutoMapper, as DataTable rows converted with the ToList extension, or
 * straight from the provider's generic async methods. Writes copy request models into provider
 * input, and element rows are serialized to XML first. Several methods call synchronous provider
 * methods and wrap the result in Task.FromResult, so they finish before returning.
 */
using AutoMapper;
using CommonUtilities;
using synoNor.Common;
using synoNor.Common.Extension;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db.Entities;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class HeatServiceAsync : ServiceBase, IHeatServiceAsync
    {
        /// <summary>
        /// Generic service over ProductionBatch entities; only GetAllHeatNumbers reads through it.
        /// </summary>
        private IGenericServiceAsync<Db.Entities.ProductionBatch> _HeatService;
        private IGenericQueryServiceAsync _QueryService;
        /// <summary>
        /// Provider behind every method except GetAllHeatNumbers.
        /// </summary>
        private DAL.ProductionDataProvider _ProductionDataProvider;

        public HeatServiceAsync(IMapper mapper, IGenericServiceAsync<Db.Entities.ProductionBatch> heatService, IGenericQueryServiceAsync QueryService, DAL.ProductionDataProvider productionDataProvider) : base(mapper)
        {
            _HeatService = heatService;
            _QueryService = QueryService;
            _ProductionDataProvider = productionDataProvider;
        }

        public async Task<IEnumerable<Common.Models.Response.ProductionBatch1>> GetAllHeatNumbers()
        {
            // Loads every ProductionBatch with no filter, then maps the whole sequence; AutoMapper
            // needs a map from Db.Entities.ProductionBatch to ProductionBatch1 configured, or the
            // Map call throws.
            IEnumerable<Db.Entities.ProductionBatch> heatNumbers = await _HeatService.GetAllAsync().ConfigureAwait(false);
            return Mapper.Map<IEnumerable<Common.Models.Response.ProductionBatch1>>(heatNumbers);
        }

        public async Task<IEnumerable<Common.Models.Response.ProductionBatch>> GetHeatNumbers(string productionDate, long entityId, string plantId)
        {
            // Synchronous provider call; each row of the returned table is turned into a response
            // ProductionBatch by the ToList extension.
            System.Data.DataTable dt = _ProductionDataProvider.GetHeatNumbers(productionDate, entityId, plantId);
            List<Common.Models.Response.ProductionBatch> response = dt.ToList<Common.Models.Response.ProductionBatch>();
            // The list is already built, so awaiting Task.FromResult completes at once; it only
            // adapts the value to the Task signature.
            return await Task.FromResult(response);

        }

        public async Task<Common.Models.Response.HeatDetails> GetHeatGeneralDetails(int batchId, int tabName)
        {
            // ConfigureAwait(false) lets the continuation run without the captured synchronization
            // context; the provider builds the HeatDetails itself, so nothing is mapped here.
            return await _ProductionDataProvider.GetHeatGeneralDetailsAsync<Common.Models.Response.HeatDetails >(batchId, tabName).ConfigureAwait(false);            
        }

        public async Task<IEnumerable<Common.Models.Response.HeatElementProperties>> GetHeatElementDetails(int batchId, int tabName, int tcitm)
        {
           return await _ProductionDataProvider.GetHeatElementDetailsAsync<Common.Models.Response.HeatElementProperties>(batchId, tabName, tcitm).ConfigureAwait(false);           
        }

        public async Task<int> UpdateHeatGeneralDetails(Common.Models.Request.HeatGeneralDetails heatGeneralDetails)
        {
            // Properties are copied one by one rather than through AutoMapper, so a field added to
            // either model is ignored until a matching line is added here.
            DAL.Models.HeatGeneralDetails dalHeatGenerateDetail = new DAL.Models.HeatGeneralDetails();

            dalHeatGenerateDetail.TabName = heatGeneralDetails.TabName;
            dalHeatGenerateDetail.BatchID = heatGeneralDetails.BatchID;
            dalHeatGenerateDetail.LogsheetNo = heatGeneralDetails.LogsheetNo;
            dalHeatGenerateDetail.StartTime = heatGeneralDetails.StartTime;
            dalHeatGenerateDetail.EndTime = heatGeneralDetails.EndTime;
            dalHeatGenerateDetail.TimeDuration = heatGeneralDetails.TimeDuration;
            dalHeatGenerateDetail.MeltingTemp = heatGeneralDetails.MeltingTemp;
            dalHeatGenerateDetail.FirstBoxPouringTemp = heatGeneralDetails.FirstBoxPouringTemp;
            dalHeatGenerateDetail.LastBoxPouringTemp = heatGeneralDetails.LastBoxPouringTemp;
            dalHeatGenerateDetail.Electricalreadingfrom = heatGeneralDetails.Electricalreadingfrom;
            dalHeatGenerateDetail.Electricalreadingto = heatGeneralDetails.Electricalreadingto;
            dalHeatGenerateDetail.Electricalreadingused = heatGeneralDetails.Electricalreadingused;
            dalHeatGenerateDetail.MeterMultiplicationFactor = heatGeneralDetails.MeterMultiplicationFactor;
            dalHeatGenerateDetail.ElectricMeterReadingUnitConsumed = heatGeneralDetails.ElectricMeterReadingUnitConsumed;
            dalHeatGenerateDetail.HeatTimeReason = heatGeneralDetails.HeatTimeReason;
            dalHeatGenerateDetail.Remarks = heatGeneralDetails.Remarks;
            
            // The provider's int result is passed back unchanged.
            int dt = _ProductionDataProvider.UpdateHeatGeneralDetails(dalHeatGenerateDetail);
            return await Task.FromResult(dt);
            
        }

        public async Task<int> UpdateHeatElementsDetails(int tabName,int batchId, List<HeatElementsAchievedData> lstHeatElementsAchievedData)
        {
            string xmlGradeHeatProperty = "";
            // The list becomes a DataTable so it can be serialized with DataTable.WriteXml.
            System.Data.DataTable dtGradePropertyRecord = ApplicationHelper.ToDataTable(lstHeatElementsAchievedData);

            using (System.IO.StringWriter stringWriter = new System.IO.StringWriter())
            {
                // WriteXml throws if the table has no name, and the name becomes the element that
                // wraps each row in the XML, so renaming it changes the shape the provider
                // receives.
                dtGradePropertyRecord.TableName = "GradeHeatPropertyChemMappingTable";
                dtGradePropertyRecord.WriteXml(stringWriter);
                xmlGradeHeatProperty = stringWriter.ToString();
            }

            // The whole element list goes to the provider as one XML string, together with tabName
            // and batchId.
            int dt = _ProductionDataProvider.UpdateHeatElementsDetails(tabName, batchId, xmlGradeHeatProperty);
            return await Task.FromResult(dt);
        }

        public async Task<IEnumerable<object>> GetHeatNumbersForProcessPerform(long entityId, string plantId, Guid ProcessID, bool InspAgainstFinalRej)
        {
            System.Data.DataSet ds = _ProductionDataProvider.GetHeatNumbersForProcessPerform(entityId, plantId, ProcessID, InspAgainstFinalRej);

            // The helper converts the DataSet into untyped objects; no response model is involved,
            // so callers get the rows as the helper builds them.
            List<object> response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }
    }
}
