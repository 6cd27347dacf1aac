/*
 * Declares async user configuration tasks: a super admin password check, reading configuration for
 * edit, updating it, deleting a user XML path, checking an id and updating login history. All
 * members except the argument-free read take UserConfigurationRequestContext.
 */
using DAL.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace synoNor.Servicie.Interface
{
    public interface IUserConfigurationServiceAsync
    {
        Task<int> SuperAdminPasswordCheck(UserConfigurationRequestContext obj);
        Task<IEnumerable<dynamic>> Fetch_ConfigForEdit();
        Task<int> UpdateConfig(UserConfigurationRequestContext obj);
        Task<int> DeleteUserXmlPath(UserConfigurationRequestContext obj);
        Task<int> Check_Id_Exists(UserConfigurationRequestContext obj);
        Task<int> Update_UserLogin_History(UserConfigurationRequestContext obj);


    }
}
