/*
 * One menu entry tied to a user, with label, identifier, click handler and URL as strings.
 * IfActive is an int flag, and the serial numbering is split across an int SrNo and the strings
 * SubSrNo and MainSrNo.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class Menu
    {
        public long MenuId { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public int IfActive { get; set; }
        public int SrNo { get; set; }
        public string SubSrNo { get; set; }
        public string MainSrNo { get; set; }
        public string ID { get; set; }
        public string OnClick { get; set; }
        public string MenuURL { get; set; }
        public Guid ProcessId { get; set; }
        public int UserId { get; set; }
        public string UserType { get; set; }
    }
}
