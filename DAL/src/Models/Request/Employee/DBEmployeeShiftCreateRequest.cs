/*
 * Carries the values that create an employee shift; Isdelete is an int rather than a bool, and
 * ProcessDetail is a single string.
 */
using System;

namespace DAL.Models.Request.Employee
{
    public partial class DBEmployeeShiftCreateRequest
    {
        public string ShiftName { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string ShortCode { get; set; }
        public int EntityIdShift { get; set; }
        public int Isdelete { get; set; }
        public int ShiftType { get; set; }
        public int Capacity { get; set; }
        public string ProcessDetail { get; set; }
    }
}
