/*
 * Pairs a shift-type and entity filter for reading shifts with a record holding one shift's name
 * and long id.
 */
using synoNor.Models;
using System;

namespace synoNor.Common.Models.Request
{
    public class GetShift
    {
        public int shiftType { get; set; }
        public int entityId { get; set; }
    }
    public class SetShift
    {
        public String Shift { get; set; }
        public long ShiftId { get; set; }
    }
}
