/*
 * Request shapes for employee shifts. EmployeeShiftCreateRequest carries a shift's name, times,
 * short code, process ids, type and capacity, and SetEmployeeShiftDetail carries only a shift type
 * and name.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models.Request.EmployeeShift
{
    public class EmployeeShiftCreateRequest
    {
        public string ShiftName { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string ShortCode { get; set; }
        public int EntityId { get; set; }
        public int Isdelete { get; set; }
        public List<string> ProcessIds { get; set; }
        public int ShiftId { get; set; }
        public int ShiftType { get; set; }
        public int ShiftTypeNew { get; set; }
        public int Capacity { get; set; }
    }

    public class SetEmployeeShiftDetail {

        public int ShiftType { get; set; }
        public string ShiftName { get; set; }
    }
}
