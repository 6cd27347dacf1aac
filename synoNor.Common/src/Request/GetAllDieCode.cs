/*
 * Holds a die request of entity, plant and die names, with two value shapes: SetAllDieCode pairs a
 * die Guid with a code, SetAllDieName holds a name.
 */
namespace synoNor.Common.Models.Request
{
    public class GetAllDieCode
    {
        public int entityID { get; set; }
        public string plantId { get; set; }
        public string DieNames { get; set; }
    }

    public class SetAllDieCode
    {
        public System.Guid DieId{ get; set; }
        public string DieCode{ get; set; }
    }

    public class SetAllDieName
    {
        public string DieName{ get; set; }
    }
}
