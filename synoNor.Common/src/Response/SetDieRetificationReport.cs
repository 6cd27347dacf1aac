/*
 * One die rectification entry: a Guid id, die code and name, a text date and a description.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetDieRetificationReport
    {
        public Guid DieRetificationId { get; set; }
        public string DieCode { get; set; }
        public string DieName { get; set; }
        public string RetificationDate { get; set; }
        public string Description { get; set; }
    }
}
