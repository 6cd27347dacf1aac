using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace synoNor.API.Controllers
{
    /// <summary>
    /// ControllerBase.SerializeToJsonDefaultHeaderName in the extension form some controllers call it in.
    /// </summary>
    public static class SerializationExtensions
    {
        public static string SerializeToJsonDefaultHeaderName(this object obj) =>
            JsonConvert.SerializeObject(obj, new JsonSerializerSettings { ContractResolver = new DefaultContractResolver() });
    }
}
