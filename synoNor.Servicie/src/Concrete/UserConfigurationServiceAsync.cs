/*
 * Forwards user configuration requests to UserConfigurationDataProvider with no logic of its own.
 * Five methods take a UserConfigurationRequestContext and return the provider's integer unchanged.
 * Fetch_ConfigForEdit takes no input and returns the provider's DataTable as a list of
 * string-keyed dictionaries.
 */
using AutoMapper;
using DAL;
using DAL.Models;
using synoNor.Common.Helper;
using synoNor.Servicie.Interface;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace synoNor.Servicie.Concrete
{
    public class UserConfigurationServiceAsync : ServiceBase, IUserConfigurationServiceAsync
    {
        UserConfigurationDataProvider UserConfigurationDataProvider;
        public UserConfigurationServiceAsync(IMapper mapper, UserConfigurationDataProvider _UserConfigurationDataProvider) : base(mapper)
        {
            UserConfigurationDataProvider = _UserConfigurationDataProvider;
        }

        public async Task<int> SuperAdminPasswordCheck(UserConfigurationRequestContext obj)
        {
            // The password check's integer outcome is decided by the provider; this layer neither
            // inspects nor transforms it.
            return await UserConfigurationDataProvider.SuperAdminPasswordCheck(obj);
        }
        public async Task<IEnumerable<dynamic>> Fetch_ConfigForEdit()
        {
            DataTable dt = await UserConfigurationDataProvider.Fetch_ConfigForEdit();
            List<Dictionary<string, dynamic>> response = GlobleFunctionsHelper.ConvertDataTableToDynamicList(dt);
            // Awaiting the completed Task.FromResult hands back the list at once, with no further
            // work.
            return await Task.FromResult(response);
        }

        public async Task<int> UpdateConfig(UserConfigurationRequestContext obj)
        {
            return await UserConfigurationDataProvider.UpdateConfig(obj);
        }
        public async Task<int> DeleteUserXmlPath(UserConfigurationRequestContext obj)
        {
            return await UserConfigurationDataProvider.DeleteUserXmlPath(obj);
        }
        public async Task<int> Check_Id_Exists(UserConfigurationRequestContext obj)
        {
            // The existence check likewise returns the provider's integer unchanged, for the
            // caller to interpret.
            return await UserConfigurationDataProvider.Check_Id_Exists(obj);
        }

        public async Task<int> Update_UserLogin_History(UserConfigurationRequestContext obj)
        {
            return await UserConfigurationDataProvider.Update_UserLogin_History(obj);
        }
    }
}
