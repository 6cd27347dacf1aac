/*
 * Stores a new notification by choosing a MySQL stored procedure from its type. The procedure is
 * run with the type name, title, description and the current local time. CreateNotification
 * dispatches PerDayProduction and TodaysInward each to its own private method. Any other type
 * returns false without touching the database. Each method opens and closes its own connection, so
 * calls share no state.
 */
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using System;
using System.Data;
using MySqlConnector;
using System.Threading.Tasks;

namespace synoNor.API.Repositories.Web
{
    public class NotificationRepository : RepositoryBase, INotificationRepository
    {
        public async Task<bool> CreateNotification(NewNotification newNotification)
        {
            switch (newNotification.Type)
            {
                case NotificationType.PerDayProduction:
                    return await CreatePerDayProductionNotification(newNotification).ConfigureAwait(false);

                case NotificationType.TodaysInward:
                    return await CreateTodaysInwardNotification(newNotification).ConfigureAwait(false);

                default:
                    return false;
            }
        }

        private async Task<bool> CreatePerDayProductionNotification(NewNotification newNotification)
        {
            bool result = false;

            using (MySqlConnection cn = new MySqlConnection(GetConnectionString()))
            {
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    // The using blocks dispose the command and the connection even if opening or
                    // executing throws.
                    await cn.OpenAsync();

                    cmd.Connection = cn;
                    cmd.CommandText = "NotificationPerDayProduction";
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The type is passed as the enum member name, for example "PerDayProduction",
                    // not as its numeric value.
                    cmd.Parameters.AddWithValue("@Type", newNotification.Type.ToString());
                    cmd.Parameters.AddWithValue("@Title", newNotification.Title);
                    cmd.Parameters.AddWithValue("@Description", newNotification.Description);
                    // CreatedOn is the server's local time, not UTC.
                    cmd.Parameters.AddWithValue("@CreatedOn", DateTime.Now);

                    // Success means the procedure reported at least one affected row. Zero
                    // affected rows yields false.
                    result = await cmd.ExecuteNonQueryAsync() > 0;

                    cmd.Parameters.Clear();
                    cn.Close();
                }
            }

            return result;
        }

        private async Task<bool> CreateTodaysInwardNotification(NewNotification newNotification) 
        {
            bool result = false;

            using (MySqlConnection cn = new MySqlConnection(GetConnectionString()))
            {
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    await cn.OpenAsync();

                    cmd.Connection = cn;
                    cmd.CommandText = "NotificationTodayInward";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Type", newNotification.Type.ToString());
                    cmd.Parameters.AddWithValue("@Title", newNotification.Title);
                    cmd.Parameters.AddWithValue("@Description", newNotification.Description);
                    cmd.Parameters.AddWithValue("@CreatedOn", DateTime.Now);

                    // This uses the same success rule as the per-day method: more than zero
                    // affected rows returns true, otherwise false.
                    result = await cmd.ExecuteNonQueryAsync() > 0;

                    cmd.Parameters.Clear();
                    cn.Close();
                }
            }

            return result;
        }      
    }
}
