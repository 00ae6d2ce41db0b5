using System.Collections.Generic;
using System.Reflection;
using Autofac;
using Autofac.Features.AttributeFilters;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering;
using BL.Operations;
using BL.RadioDataOperation;
using BL.RFHooks;
using Common.Metadata;
using Common.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.CMDBLL.SpecialLogic;
using TALVINOR.Metadata;
using TALVINOR.Operations.PacSpecialLogic;
using TALVINOR.RadioDataOperation;
using TALVINOR.RadioFeatures.Consts;

namespace DI.KernelImplementationRegistrator
{
    /// <summary>
    /// Autofac module of the TALVINOR family (PAC type PCR in keys and names). Besides its keyed
    /// registrations it hands the family's metadata and plug-in handlers to the RF handler factory:
    /// the repository and the model tiering special assembly under PCR and under the PAC names the
    /// family's model tiering reads its resources by, the common metadata, the const managers, the
    /// CMDBLL logic, the sync map, CE creater and sync special logic, and the PAC special logic;
    /// it registers PCR's radio data transporter, built on those sync handlers.
    /// </summary>
    class TALVINORModule : Autofac.Module
    {
        /// <summary>
        /// PCR and the PAC names the family's model tiering reads its resources by.
        /// </summary>
        private static readonly PACType[] FamilyPacTypes =
        {
            PACType.PCR, PACType.CCS, PACType.CPS, PACType.PACV1, PACType.LocalBcg, PACType.ModelTiering, PACType.CPS_KAIROS_PAC,
            PACType.Administrator, PACType.Special, PACType.MATRIX
        };

        protected override void Load(ContainerBuilder builder)
        {
            RFHandlerFactory rfHandlerFactory = RFHandlerFactory.Instance();
            builder.RegisterInstance(new MVOHandler(PACType.PCR, rfHandlerFactory)).Keyed<IMVOHanlder>(PACType.PCR);
            builder.RegisterType<PCR_ContextForWriteTargetHelper>().AsSelf().WithAttributeFiltering().SingleInstance();

            var repositoryManager = new PCRRepositoryManager(null);
            var constManager = new TALVINORConstsManager();
            Assembly modelTieringSpecial = new TALVINOR.ModelTiering.Special.AssemblyHelper().GetAssembly();
            foreach (PACType pacType in FamilyPacTypes)
            {
                rfHandlerFactory.Register(pacType, repositoryManager, constManager);
                ModelTieringUtility.RegisterSpecialAssembly(pacType, modelTieringSpecial);
            }
            rfHandlerFactory.RegisterCommon(new CommonRepositoryManager(new Dictionary<string, List<Assembly>>()), new CommonConstsManager());
            // The desktop program (CPS mode) takes the CPS logic, which reads what it needs from the document.
            rfHandlerFactory.Register(PACType.PCR, BL.Core.Interface.BllContext.DefaultContext.IsCpsMode()
                ? new CpsSpecialLogicManager(CompileIntegration.SingleInstance, RadioData_Operations.SingleInstance, PCR_ContextForWriteTargetHelper.SingleInsance)
                : new SpecialLogicManager(CompileIntegration.SingleInstance, RadioData_Operations.SingleInstance));
            rfHandlerFactory.Register(PACType.PCR, new PacSpecialLogicImp(CompileIntegration.SingleInstance, RadioData_Operations.SingleInstance));
            var syncMapHandler = new SyncMapHandler();
            var ceCreater = new ConvertEM2BLElementCreater();
            var syncSpecialLogic = new PACSpecialLogicHandler();
            rfHandlerFactory.Register(PACType.PCR, syncMapHandler);
            rfHandlerFactory.Register(PACType.PCR, ceCreater);
            rfHandlerFactory.Register(PACType.PCR, syncSpecialLogic);
            RadioDataTransporter.Register(PACType.PCR, new PACRadioDataTransporter(syncMapHandler, ceCreater, syncSpecialLogic));
        }
    }
}
