/*
 * Serves machine shop process-perform screens by forwarding request contexts to a machine shop
 * data provider, and to a production provider for heat codes and batch consumption. Rows come back
 * as lists of dynamic objects, and most methods are single pass-throughs. GetMachineShopEditData
 * instead gathers three separately fetched tables into one named DataSet before conversion.
 * GetItemBatchForEdit drops rows whose ConsumptionID is zero before returning the batch list.
 */
using AutoMapper;
using DAL;
using DAL.Models;
using DAL.Models.Request;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;           
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class MachineShopServiceAsync : ServiceBase, IMachineShopAsync
    {
        private MachineShopDataProvider _machineShopDataProvider;
        private ProductionDataProvider _productionDataProvider;
        private CommonService _commonService;

        /// <summary>
        /// The parameters carry the same names as the fields, so the this. prefix is what makes the
        /// assignments target the fields rather than the parameters.
        /// </summary>
        public MachineShopServiceAsync(IMapper mapper, MachineShopDataProvider _machineShopDataProvider, 
            ProductionDataProvider _productionDataProvider, CommonService commonService)
            : base(mapper)
        {
            this._machineShopDataProvider = _machineShopDataProvider;
            this._productionDataProvider = _productionDataProvider;
            _commonService = commonService;
        }


        public async Task<IEnumerable<object>> GetProcessPerformProcess()
        {
            var dt = await _machineShopDataProvider.GetProcessPerformProcess();
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }

        public async Task<IEnumerable<object>> GetProcessPerformDetail(MachineShopRequestContext obj)
        {
            var dt = await _machineShopDataProvider.GetProcessPerformDetail(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);

        }
        public async Task<int> GetTotalrecords(MachineShopRequestContext obj)
        {
            return await _machineShopDataProvider.GetTotalrecords(obj);
        }

        public async Task<IEnumerable<object>> GetProcessPerformDataForDownload(MachineShopRequestContext obj)
        {
            var dt = await _machineShopDataProvider.GetProcessPerformDataForDownload(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetHeatCode_MachineShop_Register(MachineShopRequestContext obj)
        {
            // Called without await: the production provider runs synchronously, with the context's
            // entity, date range, casting and parameter fields passed one by one.
            var dt = _productionDataProvider.GetHeatCode_MachineShop_Register(obj.EntityID, obj.DateFrom, obj.DateTo, obj.castingID, obj.Parameter);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GeteditlogMachineShop(MachineShopRequestContext obj)
        {
            var dt = await _machineShopDataProvider.GeteditlogMachineShop(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetProcessPerformProcessDropDown(MachineShopRequestContext obj)
        {
            var dt = await _machineShopDataProvider.GetProcessPerformProcessDropDown(obj);
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }

        public async Task<IEnumerable<object>> GetMachineShopEditData(MachineShopRequestContext obj)
        {
            try
            {
                DataSet ds = new DataSet();
                // The three tables are fetched one after another, each awaited before the next
                // starts and all keyed by obj.MSProcessPerformID; the consumption and delay
                // lookups receive fixed extra arguments that this method never varies.
                var dtBatch = await _machineShopDataProvider.GetMachineShopEditData(obj);
                // Each table is renamed before being added, because a DataSet refuses a second
                // table with a name it already holds.
                dtBatch.TableName = "CastingDetails";
                var dtConsumption = await _machineShopDataProvider.GetConsumption(obj.MSProcessPerformID, 8, null, 0, 0);
                dtConsumption.TableName = "ItemConsumption";
                var dtDelayReason = await _machineShopDataProvider.FetchProcessPerformData_Change_Time(obj.MSProcessPerformID,0,0);
                dtDelayReason.TableName = "DelayReason";
                ds.Tables.Add(dtBatch);
                ds.Tables.Add(dtConsumption);
                ds.Tables.Add(dtDelayReason);
                var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
                return await Task.FromResult(response);
            }
            catch (Exception ex)
            {
                // Any failure from the three fetches or from the conversion propagates unchanged,
                // and throw; keeps the original stack trace.
                throw;
            }
        }
        public async Task<IEnumerable<object>> GetItemBatchForEdit(GetMachineShopEntry obj)
        {
            var dt = await _productionDataProvider.GetMSConsumptionBatchDet(obj);
            // The filter expression becomes ConsumptionID='0'. Select returns a separate array of
            // matching rows, so removing them from the table inside the loop does not disturb the
            // iteration. For example, five rows of which two have ConsumptionID 0 leave three
            // rows.
            DataRow[] dr = dt.Select("ConsumptionID='" + 0 + "'");
            if (dr.Length > 0)
            {
                for (int i = 0; i < dr.Length; i++)
                {
                    dt.Rows.Remove(dr[i]);
                }
                if (dt != null)
                    dt.AcceptChanges();
            }
            var response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            return await Task.FromResult(response);
        }
        /// <summary>
        /// Takes the rework request context type, hands it to the machine shop provider and returns
        /// that provider's integer unchanged.
        /// </summary>
        public async Task<int> CheckStockForDeleteAndDeleteProcessPerformAsync(MachineShopReworkRequestContext obj)
        {
            return await _machineShopDataProvider.CheckStockForDeleteAndDeleteProcessPerformAsync(obj);
        }
    }
}
