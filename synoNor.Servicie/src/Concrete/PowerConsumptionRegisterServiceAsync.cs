/*
 * Returns power meter readings by awaiting a data set from the power consumption provider and
 * flattening it with GlobleFunctionsHelper.ConvertDataSetToDynamicList.
 */
using AutoMapper;
using DAL;
using synoNor.Servicie.Interface;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DAL.Models.Request;
using synoNor.Common.Helper;


namespace synoNor.Servicie.Concrete
{
    public class PowerConsumptionRegisterServiceAsync : ServiceBase, IPowerConsumptionRegisterServiceAsync
    {
        /// <summary>
        /// Set once in the constructor and used by the single query method.
        /// </summary>
        private PowerConsumptionRegisterDataProvider _powerConsumptionRegisterDataProvider;
        public PowerConsumptionRegisterServiceAsync(IMapper mapper,
            PowerConsumptionRegisterDataProvider powerConsumptionRegisterDataProvider) : base(mapper)
        {
            _powerConsumptionRegisterDataProvider = powerConsumptionRegisterDataProvider;
        }



        public async Task<System.Collections.Generic.IEnumerable<object>> GetMeterReading(PowerConsumptionRegisterRequestContext obj)
        {
            var ds = await _powerConsumptionRegisterDataProvider.GetMeterReading(obj);
            // The provider returns a data set rather than a single table, so this method uses the
            // data set converter instead of the table converter used by the other register
            // services.
            var response = GlobleFunctionsHelper.ConvertDataSetToDynamicList(ds);
            return await Task.FromResult(response);
        }


    }
}
