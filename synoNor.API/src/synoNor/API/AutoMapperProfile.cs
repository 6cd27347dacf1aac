/*
 * Builds the AutoMapper configuration through a static factory rather than through the Profile
 * base class. Request-to-entity maps are registered first, then entity-to-response maps.
 * Update-style maps ignore audit fields so those fields are not overwritten, and a self-map
 * rewrites a field on its way through.
 */
using AutoMapper;
using synoNor.Common.Helper;
using synoNor.Common.Models.Request;
using synoNor.Common.Models.Response;
using synoNor.Db.Entities;

namespace synoNor.API
{
    public class AutoMapperProfile : Profile
    {
        public static MapperConfiguration InitializeAutoMapper()
        {
            return new MapperConfiguration(configuration =>
            {
                CreateMap(configuration);
            });
        }

        private static void CreateMap(IMapperConfigurationExpression configuration)
        {
            CreateRequestModelsToDbEntitiesMap(configuration);
            CreateDbEntitiesToResponseModelsMap(configuration);
        }

        private static void CreateRequestModelsToDbEntitiesMap(IMapperConfigurationExpression configuration)
        {
            // One ClsCommon instance is captured by the BeforeMap closure and shared by every
            // later mapping of SetReminderDetail.
            ClsCommon objcommon = new ClsCommon();
            // Modification audit fields are ignored on creation. When mapping onto an existing
            // entity, ignored members keep the destination's current values.
            configuration.CreateMap<NewUser, UserMaster>()
                               .ForMember(x => x.ModifiedBy, o => o.Ignore())
                               .ForMember(x => x.ModifiedOn, o => o.Ignore());

            // The mirror rule applies to updates: creation audit fields are ignored, so the
            // original creator and timestamp survive the mapping.
            configuration.CreateMap<UpdateUser, UserMaster>()
                              .ForMember(x => x.CreatedBy, o => o.Ignore())
                              .ForMember(x => x.CreatedOn, o => o.Ignore());

            // BeforeMap assigns to the source object itself. The caller's instance therefore also
            // ends up holding the converted Difference, not only the mapped copy.
            configuration.CreateMap<SetReminderDetail, SetReminderDetail>()
                .BeforeMap((source, dest) =>
                {
                     source.Difference = objcommon.GetDifferenceToTime(source.Difference);
                });
        }

        private static void CreateDbEntitiesToResponseModelsMap(IMapperConfigurationExpression configuration)
        {
            configuration.CreateMap<UserMaster, User>();
            // Qualified names are needed because both the entity and response namespaces define
            // MenuParameter and ProductionBatch.
            configuration.CreateMap<Db.Entities.MenuParameter, Common.Models.Response.MenuParameter>();
            configuration.CreateMap<Db.Entities.ProductionBatch, Common.Models.Response.ProductionBatch>();
            // The same entity maps to two response shapes, and the caller's choice of destination
            // type picks the map.
            configuration.CreateMap<Db.Entities.ProductionBatch, ProductionBatch1>();
        }
    }
}
