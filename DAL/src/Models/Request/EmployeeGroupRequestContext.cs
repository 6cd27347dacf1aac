/*
 * Carries an employee group's id and name, with the entity and user of the request.
 */
using System;

namespace DAL.Models.Request
{
    public partial class EmployeeGroupRequestContext
    {
        public long GroupId { get; set; }
        public string GroupName { get; set; }
        public int EntityId { get; set; }
        public int UserId { get; set; }
    }
}
