/*
 * Carries an employee's details with the entity, plant and user of the request; SearchText is a
 * free string beside them, and IsActive defaults to false when omitted.
 */
using System;

namespace DAL.Models.Request
{
    public partial class EmployeeMasterRequestContext
    {
        public long EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public string CardNo { get; set; }
        public long DepartmentId { get; set; }
        public long GroupId { get; set; }
        public string MobileNo { get; set; }
        public bool IsActive { get; set; }
        public string SearchText { get; set; }
        public int EntityId { get; set; }
        public int PlantId { get; set; }
        public int UserId { get; set; }
    }
}
