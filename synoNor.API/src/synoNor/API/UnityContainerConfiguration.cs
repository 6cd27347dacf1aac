/*
 * Builds and configures the Unity container that supplies this API's dependencies.
 * GetUnityContainer calls RegisterComponents, which creates an empty container and fills it in
 * three passes. The first pass sets up data-access and mapping pieces with explicit lifetimes, the
 * second adds open generic repository and service mappings, and the third adds a long list of
 * interface-to-class service mappings. Apart from the few objects RegisterInstances constructs
 * directly, nothing is built during registration; types are created only when the container is
 * later asked to resolve them. At that point the DbContext factory reads the connection string and
 * wraps it in a new MySqlConnection, which everything constructed in that one resolve shares.
 */
using AutoMapper;
using DAL;
using synoNor.Common.Providers;
using synoNor.Db;
using synoNor.Repository.Concrete;
using synoNor.Repository.Interface;
using synoNor.Servicie.Concrete;
using synoNor.Servicie.Concrete.Employees;
using synoNor.Servicie.Interface;
using synoNor.Servicie.Interface.Employees;
using System;
using MySqlConnector;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using System.Configuration;
using synoNor.Common.App_Code;

namespace synoNor.API
{
    /// <summary>
    /// Holds no fields; all state lives in the UnityContainer each call builds and returns, so no
    /// instance of this class is ever needed.
    /// </summary>
    public class UnityContainerConfiguration
    {
        /// <summary>
        /// Every call builds a brand-new container, so the singletons registered in
        /// RegisterInstances (the DataProviderFactory and the mapper) are shared only within one
        /// returned container; calling this twice yields two factories and two mapper instances.
        /// </summary>
        public static UnityContainer GetUnityContainer()
        {
            return RegisterComponents();
        }

        private static UnityContainer RegisterComponents()
        {
            // Within one container, a later unnamed registration of the same type replaces the
            // earlier one, so if two passes mapped the same interface, the pass run last would
            // decide which class is built.
            var container = new UnityContainer();
            RegisterInstances(container);
            RegisterGenericTypes(container);
            RegisterCustomTypes(container);

            return container;
        }

        private static void RegisterInstances(UnityContainer container)
        {
            // PerResolveLifetimeManager means one TenantConnectionStringProvider is created per
            // top-level Resolve call and reused by every object built during that call; the next
            // Resolve call gets a new one.
            container.RegisterType<ConnectionStringProvider, TenantConnectionStringProvider>(new PerResolveLifetimeManager());
            // IoCContainer is handed the container while it is still being configured, so it is
            // created before any of the generic and custom mappings below have been added.
            var ioC = new IoCContainer(DependencyInjectionLifetimeType.PerResolve, container);
            // Built once here and kept for the container's lifetime, so every resolve that needs a
            // DataProviderFactory receives this same object, together with the IoCContainer it was
            // given.
            container.RegisterInstance(new DataProviderFactory(ioC), InstanceLifetime.Singleton);
            // The factory lambda runs on each resolve rather than now. With the per-resolve
            // lifetime, all constructors in one object graph that ask for a DbContext share one
            // instance and one MySqlConnection: if a service and a repository it takes both
            // require DbContext, they get the same context, while a second Resolve call creates a
            // fresh context and connection.
            container.RegisterType<DbContext>(new PerResolveLifetimeManager(), new InjectionFactory(c =>
            {
                // Read inside the factory, so the connection string is fetched anew for every
                // DbContext created rather than once when the container is built; whatever
                // GetConnectionString returns at that moment is what the next context uses.
                var _connectionString = synoNor.Common.App_Code.WebApiConfig.GetConnectionString();
                // The container creates this MySqlConnection but does not dispose of objects with a
                // PerResolve lifetime, so closing it is left to DbContext or its callers.
                return new DbContext(new MySqlConnection(_connectionString));
            }));

            // AutoMapper Configuration
            var _mapper = AutoMapperProfile.InitializeAutoMapper().CreateMapper();
            // The mapper is built once from the profile configuration when the container is
            // created and registered as a shared instance under the declared type of _mapper, the
            // IMapper that CreateMapper returns, so consumers must request that type to receive
            // it.
            container.RegisterInstance(_mapper);

        }

        /// <summary>
        /// Generic mappings serve every type argument at once, so a new type used with the generic
        /// repository or service needs no extra line here.
        /// </summary>
        private static void RegisterGenericTypes(UnityContainer container)
        {
            // The query repository and query service are non-generic, so these are ordinary
            // one-to-one mappings with the default transient lifetime: each resolve constructs a
            // new instance.
            container.RegisterType(typeof(IGenericQueryRepositoryAsync)
                                  , typeof(GenericQueryRepositoryAsync));
            container.RegisterType(typeof(IGenericQueryServiceAsync)
                , typeof(GenericQueryServiceAsync));

            // Open generic mappings are closed at resolve time: asking for
            // IGenericRepositoryAsync<X> yields a GenericRepositoryAsync<X>, and
            // IGenericServiceAsync<X> yields GenericServiceAsync<X>, for whatever X the consumer
            // names.
            container.RegisterType(typeof(IGenericRepositoryAsync<>), typeof(GenericRepositoryAsync<>));
            container.RegisterType(typeof(IGenericServiceAsync<>), typeof(GenericServiceAsync<>));
        }

        /// <summary>
        /// Each line maps an interface to a class with no lifetime manager, so Unity's default
        /// transient lifetime applies and every dependency gets its own instance. Unity builds a
        /// class through its constructor with the most parameters, unless one is marked for
        /// injection, and resolves each parameter from these registrations. An interface parameter
        /// with no mapping here makes the resolve fail.
        /// </summary>
        private static void RegisterCustomTypes(UnityContainer container)
        {
            container.RegisterType<IMenuServiceAsync, MenuServiceAsync>();
            container.RegisterType<IDataabseUtilitiesServiceAsync, DataabseUtilitiesServiceAsync>();
            container.RegisterType<IUserServiceAsync, UserServiceAsync>();
            container.RegisterType<ISQLViewServiceAsync, SQLViewServiceAsync>();
            container.RegisterType<IHeatServiceAsync, HeatServiceAsync>();
            container.RegisterType<IReminderServiceAsync, ReminderServiceAsync>();

            container.RegisterType<IMenuServiceAsync, MenuServiceAsync>();
            container.RegisterType<ICastingServiceAsync, CastingServiceAsync>();
            container.RegisterType<IPatternServiceAsync, PatternServiceAsync>();
            container.RegisterType<IMachineServiceAsync, MachineServiceAsync>();
            container.RegisterType<IMetalServiceAsync, MetalServiceAsync>();
            container.RegisterType<IProductionProcessServiceAsync, ProductionProcessServiceAsync>();
            container.RegisterType<IProductionService, ProductionService>();
            container.RegisterType<IFurnaceServiceAsync, FurnaceServiceAsync>();
            container.RegisterType<ICustomerServiceAsync, CustomerServiceAsync>();
            container.RegisterType<IRejectionReportsServiceAsync, RejectionReportsServiceAsync>();
            container.RegisterType<IPurchaseOrderServiceAsync, PurchaseOrderServiceAsync>();
            container.RegisterType<IInvoiceSeriesServiceAsync, InvoiceSeriesServiceAsync>();
            container.RegisterType<IPurchaseItemServiceAsync, PurchaseItemServiceAsync>();

            container.RegisterType<IShiftServiceAsync, ShiftServiceAsync>();
            container.RegisterType<IChargeServiceAsync, ChargeServiceAsync>();
            container.RegisterType<IChartsServiceAsync, ChartsServiceAsync>();
            container.RegisterType<IPurchaseIndentServiceAsync, PurchaseIndentServiceAsync>();
            container.RegisterType<IMaterialRequisitionServiceAsync, MaterialRequisitionServiceAsync>();
            container.RegisterType<ISalesInvoiceServiceAsync, SalesInvoiceServiceAsync>();
            container.RegisterType<IConfigurationServiceAsync, ConfigurationServiceAsync>();
            container.RegisterType<IPlantServiceAsync, PlantServiceAsync>();
            container.RegisterType<IReportsServiceAsync, ReportsServiceAsync>();
            container.RegisterType<IQcServiceAsync, QcServiceAsync>();
            container.RegisterType<IMaintenanceServiceAsync, MaintenanceServiceAsync>();
            container.RegisterType<IPouringServiceAsync, PouringServiceAsync>();
            container.RegisterType<IMeltingHeatServiceAsync, MeltingHeatServiceAsync>();
            container.RegisterType<IDashboardServiceAsync, DashboardServiceAsync>();
            container.RegisterType<ISchedulePlanningServiceAsync, SchedulePlanningServiceAsync>();
            container.RegisterType<IMoldLineServiceAsync, MoldLineServiceAsync>();
            container.RegisterType<IReportStoresServiceAsync, ReportStoresServiceAsync>();
            container.RegisterType<ICoreServiceAsync, CoreServiceAsync>();

            // The grouping and blank lines carry no meaning to Unity, since each mapping is looked
            // up by interface type at resolve time; the only order that matters is that a repeated
            // interface takes the mapping written last.
            container.RegisterType<ICastingRegisterServiceAsync, CastingRegisterServiceAsync>();
            container.RegisterType<IContractRegisterServiceAsync, ContractRegisterServiceAsync>();
            container.RegisterType<ICoreRegisterServiceAsync, CoreRegisterServiceAsync>();
            container.RegisterType<ICustomerRegisterServiceAsync, CustomerRegisterServiceAsync>();
            container.RegisterType<IFGRateRegisterServiceAsync, FGRateRegisterServiceAsync>();
            container.RegisterType<IFoundryReturnMasterRegisterServiceAsync, FoundryReturnMasterRegisterServiceAsync>();
            container.RegisterType<IPartProcessMappingRegisterServiceAsync, PartProcessMappingRegisterServiceAsync>();
            container.RegisterType<IPatternRegisterServiceAsync, PatternRegisterServiceAsync>();
            container.RegisterType<IPurchaseItemRegisterServiceAsync, PurchaseItemRegisterServiceAsync>();
            container.RegisterType<IServiceItemRegisterServiceAsync, ServiceItemRegisterServiceAsync>();

            container.RegisterType<IGetpassRegisterServiceAsync, GetpassRegisterServiceAsync>();
            container.RegisterType<IPatternDimInspRegisterServiceAsync, PatternDimInspRegisterServiceAsync>();
            container.RegisterType<IPatternGRNRegisterServiceAsync, PatternGRNRegisterServiceAsync>();
            container.RegisterType<IPatternInspectionRegisterServiceAsync, PatternInspectionRegisterServiceAsync>();
            container.RegisterType<IPatternPORegisterServiceAsync, PatternPORegisterServiceAsync>();
            container.RegisterType<IPatternReleaseRegisterServiceAsync, PatternReleaseRegisterServiceAsync>();
            container.RegisterType<IPatternReturnRegisterServiceAsync, PatternReturnRegisterServiceAsync>();
            container.RegisterType<IPatternReworkRegisterServiceAsync, PatternReworkRegisterServiceAsync>();

            container.RegisterType<ICostEstimationRegisterServiceAsync, CostEstimationRegisterServiceAsync>();
            container.RegisterType<ICustomerOrderRegisterServiceAsync, CustomerOrderRegisterServiceAsync>();
            container.RegisterType<IInquiryRegisterServiceAsync, InquiryRegisterServiceAsync>();
            container.RegisterType<IQuotationRegisterServiceAsync, QuotationRegisterServiceAsync>();
            container.RegisterType<IAccountPayableRegisterServiceAsync, AccountPayableRegisterServiceAsync>();
            container.RegisterType<IBillPassRegisterServiceAsync, BillPassRegisterServiceAsync>();
            container.RegisterType<IBOMRegisterServiceAsync, BOMRegisterServiceAsync>();
            container.RegisterType<IProcurementPlanningRegisterServiceAsync, ProcurementPlanningRegisterServiceAsync>();
            container.RegisterType<IQuotationCompareRegisterServiceAsync, QuotationCompareRegisterServiceAsync>();
            container.RegisterType<ISupplierApprovalRegisterServiceAsync, SupplierApprovalRegisterServiceAsync>();

            container.RegisterType<ISupplierBillBookingRegisterServiceAsync, SupplierBillBookingRegisterServiceAsync>();
            container.RegisterType<ISupplierQuotationRegisterServiceAsync, SupplierQuotationRegisterServiceAsync>();
            container.RegisterType<IRFQRegisterServiceAsync, RFQRegisterServiceAsync>();
            container.RegisterType<IPlanningServiceAsync, PlanningServiceAsync>();
            container.RegisterType<ICastingPurchaseInwardServiceAsync, CastingPurchaseInwardServiceAsync>();
            container.RegisterType<ICustomerReturnRegisterServiceAsync, CustomerReturnRegisterServiceAsync>();
            container.RegisterType<IGateInOutRegisterServiceAsync, GateInOutRegisterServiceAsync>();
            container.RegisterType<IGatepassInOutRegisterServiceAsync, GatepassInOutRegisterServiceAsync>();
            container.RegisterType<IInventoryRegisterServiceAsync, InventoryRegisterServiceAsync>();

            container.RegisterType<IInterplantCastingInwardRegisterServiceAsync, InterplantCastingInwardRegisterServiceAsync>();
            // The compiler checks each pair through RegisterType's constraint that the second type
            // argument implement or derive from the first, so a pair whose interface and class
            // names differ, like this one, compiles only because the class implements that
            // interface.
            container.RegisterType<IInspecationIntimationRegisterAsync, InspecationIntimationRegisterServiceAsync>();
            container.RegisterType<IInterplantCastingTransferRegisterServiceAsync, InterplantCastingTransferRegisterServiceAsync>();
            container.RegisterType<IInterplantCoreInwardRegisterServiceAsync, InterplantCoreInwardRegisterServiceAsync>();
            container.RegisterType<IInterplantCoreTransferRegisterServiceAsync, InterplantCoreTransferRegisterServiceAsync>();
            container.RegisterType<IMaterialForwadingNoteRegisterServiceAsync, MaterialForwadingNoteRegisterServiceAsync>();
            container.RegisterType<IWareHouseRegisterServiceAsync, WareHouseRegisterServiceAsync>();
            container.RegisterType<IMaterialTransferIssueRegisterServiceAsync, MaterialTransferIssueRegisterServiceAsync>();

            container.RegisterType<ISampleMaterialInspectionRegisterServiceAsync, SampleMaterialInspectionRegisterServiceAsync>();
            container.RegisterType<IRawMaterialRejectionRegisterServiceAsync, RawMaterialRejectionRegisterServiceAsync>();
            container.RegisterType<IPurchaseIndentRegisterServiceAsync, PurchaseIndentRegisterServiceAsync>();
            container.RegisterType<IMaterialReturnRegisterServiceAsync, MaterialReturnRegisterServiceAsync>();
            container.RegisterType<ICustomerGRNRegisterServiceAsync, CustomerGRNRegisterServiceAsync>();
            container.RegisterType<IInterplantMoldInwardRegisterServiceAsync, InterplantMoldInwardRegisterServiceAsync>();
            container.RegisterType<IMaterialRequisitionRegisterServiceAsync, MaterialRequisitionRegisterServiceAsync>();
            container.RegisterType<IBOQConsumptionRegisterServiceAsync, BOQConsumptionRegisterServiceAsync>();
            container.RegisterType<IReclaimRegisterServiceAsync, ReclaimRegisterServiceAsync>();

            container.RegisterType<ICoreMaterialConsumptionRegisterServiceAsync, CoreMaterialConsumptionRegisterServiceAsync>();
            container.RegisterType<IPowerConsumptionRegisterServiceAsync, PowerConsumptionRegisterServiceAsync>();
            container.RegisterType<IMoldingRejectionRegisterServiceAsync, MoldingRejectionRegisterServiceAsync>();
            container.RegisterType<ICastingOnHoldRegisterServiceAsync, CastingOnHoldRegisterServiceAsync>();
            container.RegisterType<IConsumptionRegisterServiceAsync, ConsumptionRegisterServiceAsync>();
            container.RegisterType<ICoreProductionRegisterServiceAsync, CoreProductionRegisterServiceAsync>();
            container.RegisterType<ICoreRejectionRegisterServiceAsync, CoreRejectionRegisterServiceAsync>();
            container.RegisterType<IHeatPropertiesRegisterServiceAsync, HeatPropertiesRegisterServiceAsync>();

            // Inhouse Process 
            container.RegisterType<IInhouseProcessPerformService, InhouseProcessPerformService>();

            container.RegisterType<IHeatTratmentRegisterServiceAsync, HeatTratmentRegisterServiceAsync>();
            container.RegisterType<IMechanicalInspectionRegisterServiceAsync, MechanicalInspectionRegisterServiceAsync>();
            container.RegisterType<IMeltingEntryRegisterServiceAsync, MeltingEntryRegisterServiceAsync>();
            container.RegisterType<IPouringRegisterServiceAsync, PouringRegisterServiceAsync>();
            container.RegisterType<IWhatsappAPIServiceAsync, WhatsappAPIServiceAsync>();
            container.RegisterType<IDeAssembleServiceAsync, DeAssembleServiceAsync>();

            // Employee Console
            container.RegisterType<IEmployeeShiftServiceAsync, EmployeeShiftServiceAsync>();
            // MachineShopServiceAsync is reached by requesting IMachineShopAsync; the class itself
            // is not mapped here, though Unity can still build a concrete class directly when
            // asked for it by its own type.
            container.RegisterType<IMachineShopAsync, MachineShopServiceAsync>();
            container.RegisterType<IMachineShopRejectionAsync, MachineShopRejectionServiceAsync>();
            container.RegisterType<IMSReworkServiceAsync, MSReworkServiceAsync>();
            container.RegisterType<IMachineShopScrapAsync, MachineShopScrapServiceAsync>();
            container.RegisterType<IJobLossCastingRegAsync, JobLossCastingRegServiceAsync>();
            container.RegisterType<IJobOutCastingRegAsync, JobOutCastingRegServiceAsync>();
            container.RegisterType<IJobReturnForCastingRegAsync, JobReturnForCastingRegServiceAsync>();
            container.RegisterType<IJobReturnForOtherProRegAsync, JobReturnForOtherProRegServiceAsync>();
            container.RegisterType<IRateContractCastingAsync, RateContractCastingServiceAsync>();

            //Diess Production
            container.RegisterType<IDieProductionServiceAsync, DieProductionServiceAsync>();

            //Stock Application
            container.RegisterType<IProductionRegisterServiceAsync, ProductionRegisterServiceAsync>();

            //MousePouring Service
            container.RegisterType<IMoldingEntryServiceAsync, MoldingEntryServiceAsync>();
            //MouldProduction Service
            container.RegisterType<IMoldProductionRegisterServiceAsync, MoldProductionRegisterServiceAsync>();
            // CommonService is transient like the rest, so two consumers built in one resolve each
            // receive a separate CommonService, unlike DbContext, which they would share.
            container.RegisterType<ICommonServiceAsync, CommonService>();

            //SystemConfiguration
            container.RegisterType<ISystemConfigurationServiceAsync, SystemConfigurationServiceAsync>();
            // ICustomerOrderServiceAsync is a different type from
            // ICustomerOrderRegisterServiceAsync registered above, and the same holds for the
            // heat-properties pair on the next line, so each needs its own mapping and neither can
            // stand in for the other.
            container.RegisterType<ICustomerOrderServiceAsync, CustomerOrderServiceAsync>();
            container.RegisterType<IHeatPropertiesServiceAsync, HeatPropertiesServiceAsync>();

            //Masters
            container.RegisterType<ICustomerMasterServiceAsync, CustomerMasterServiceAsync>();
            container.RegisterType<ICastingMasterServiceAsync, CastingMasterServiceAsync>();
            container.RegisterType<IMetalMasterServiceAsync, MetalMasterServiceAsync>();
            container.RegisterType<IPurchaseItemMasterServiceAsync, PurchaseItemMasterServiceAsync>();
            container.RegisterType<IFoundryReturnsMasterServiceAsync, FoundryReturnsMasterServiceAsync>();
            container.RegisterType<IRouteCardMasterServiceAsync, RouteCardMasterServiceAsync>();
            container.RegisterType<ICastingRouteMappingServiceAsync, CastingRouteMappingServiceAsync>();
            container.RegisterType<IReasonMasterServiceAsync, ReasonMasterServiceAsync>();
            container.RegisterType<IChargeMasterServiceAsync, ChargeMasterServiceAsync>();
            container.RegisterType<IRejectionEntryServiceAsync, RejectionEntryServiceAsync>();
            container.RegisterType<IUserConfigurationServiceAsync, UserConfigurationServiceAsync>();
            container.RegisterType<IEnviromentConfigurationServiceAsync, EnviromentConfigurationServiceAsync>();
            container.RegisterType<IDispatchAdviceServiceAsync, DispatchAdviceServiceAsync>();
            container.RegisterType<ISeriesMasterServiceAsync, SeriesMasterServiceAsync>();
            container.RegisterType<IMarketingDashboardServiceAsync, MarketingDashboardServiceAsync>();
            container.RegisterType<IMasterUploadServiceAsync, MasterUploadServiceAsync>();
            container.RegisterType<ITestCertificateServiceAsync, TestCertificateServiceAsync>();
            container.RegisterType<IFuranceMasterServiceAsync, FuranceMasterServiceAsync>();
            container.RegisterType<IShiftMasterServiceAsync, ShiftMasterServiceAsync>();
            container.RegisterType<IEmployeeMasterServiceAsync, EmployeeMasterServiceAsync>();
            container.RegisterType<ITestCertificateRegisterServiceAsync, TestCertificateRegisterServiceAsync>();
            container.RegisterType<ISpectroConfigServiceAsync, SpectroConfigServiceAsync>();
            container.RegisterType<ICompanyServiceAsync, CompanyServiceAsync>();
            container.RegisterType<IMeltingDashboardServiceAsync, MeltingDashboardServiceAsync>();
            container.RegisterType<IMaterialProductionRegisterServiceAsync, MaterialProductionRegisterServiceAsync>();
            container.RegisterType<ISupplierServiceAsync, SupplierServiceAsync>();
            container.RegisterType<IReportMarketingServiceAsync, ReportMarketingServiceAsync>();
            // Named through the Repositories.Web namespace, which no using directive imports, so
            // the names are written qualified; C# looks for Repositories first inside synoNor.API
            // and then in the enclosing namespaces.
            container.RegisterType<Repositories.Web.INotificationRepository, Repositories.Web.NotificationRepository>();
        }
    }
}
