/*
 * Reads a customer's address details by customer id and a customer image by image path id, each
 * returned as a DataTable.
 */
using System;
using System.Data;

namespace DAL
{
    public partial class CustomerDataProvider
    {
        public DataTable GetCustomerAddressDetail(Guid customerId) => GetDataTable("GetCustomerAddressDetail", p => p.AddWithValue("@CustomerId", customerId));

        public DataTable GetImage(int imagePathId) => GetDataTable("GetCustomerImage", p => p.AddWithValue("@ImagePathId", imagePathId));
    }
}
