/*
 * Builds a response that carries a message and row-level errors. The constructor creates both Data
 * and an empty ErrorRecords list, so callers can set Data.Message and add errors without null
 * checks. ErrorDetail gives a field name and a message. ErrorRecord, CastingError and GRNError
 * extend it with a row index, customer and date, a casting name, or a supplier name.
 */
using System;
using System.Collections.Generic;

namespace synoNor.Common.Models
{
    public class ResponseVM
    {
        public ResponseVM()
        {
            Data = new Data();
            ErrorRecords = new List<ErrorRecord>();
        }

        public Data Data { get; set; }
        public List<ErrorRecord> ErrorRecords { get; set; }
    }
    public class ErrorRecord : ErrorDetail
    {
        public int IndexNo { get; set; }
        public string CustName { get; set; }
        public DateTime Date { get; set; }
    }


    public class Data
    {
        public string Message { get; set; }
    }

    public class ErrorDetail
    {
        public string FieldName { get; set; }
        public string Message { get; set; }
    }

    public class CastingError : ErrorDetail
    {
        public string CastingName { get; set; }
    }

    public class GRNError : ErrorDetail
    {
        public string SupplierName { get; set; }
    }
}
