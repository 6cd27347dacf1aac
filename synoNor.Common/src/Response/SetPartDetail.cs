/*
 * Holds only a part's Guid id.
 */
using System;

namespace synoNor.Common.Models.Response
{
    public class SetPartDetail
    {
        public Guid PartId { get; set; }
    }
}
