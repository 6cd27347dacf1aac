using System;
using System.Threading.Tasks;
using DAL;
using synoNor.Common.Providers;
using Xunit;

namespace synoNor.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public async Task ProcedureThroughDataProviderReturnsTheRowsItStored()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var provider = new WhatsappAPIDataProvider(new TenantConnectionStringProvider());
            int entityId = new Random().Next(100000, int.MaxValue);

            await provider.InsertWhatsappMessage_Log("Pending Inward", "9000000000", "tester", "OK", 200, entityId, "Pending Inward");
            await provider.InsertWhatsappMessage_Log("Pending Inward", "9000000001", "tester", "OK", 200, entityId, "Pending Inward");

            var dt = await provider.GetCountSendMessage(entityId);
            Assert.Equal(2, Convert.ToInt32(dt.Rows[0]["Count"]));
        }
    }
}
