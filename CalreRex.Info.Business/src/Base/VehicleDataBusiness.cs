/*
 * Defines the vehicle business key and the worker that validates vehicle records (pvehicu) before
 * they are saved or deleted. On save, the worker checks the required fields and refuses a
 * duplicate code on creation. It also blocks deactivation while the vehicle appears in the current
 * year's weighing bills or pallets. On delete, it refuses removal while any weighing bill, pallet,
 * pallet action or user harvest profile references the code, with no year filter.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Condition;
using Id.Common.Info.Business.Worker;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Service.Base;
using System;
using System.Linq.Expressions;
using CalreRex.Data.Base;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Service.Base;
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Service.Base;
using System;
using Id.Service.Base;
using BriroDor.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Info.Business.Base
{
    public class VehicleKey: AbstractCodeBusinessKey<pvehicu>
    {
        public override IPrimaryKey<pvehicu> ToPrimaryKey()
        {
            // Converts the inherited code into the VehiclePk used by the vehicle manager's
            // lookups.
            return new VehiclePk() {Code = Code}  ;
        }
    }

    public class VehicleWorker : BasicApportsDataWorker<VehicleInfo, pvehicu>
    {
        public VehicleWorker(IDalApports dal, IDalBase dalBase) : base(dal, dalBase)
        {
            OptionName = "PS_VEHICUL";
            ApplicationName = "VITPRE";
        }

        protected override IAsyncValidator<VehicleInfo> GetDeletionValidator()
        {
            return new FuncAsyncValidator<VehicleInfo>(
            async (obj, result) =>
            {
                
                var context = new ConstraintConditionContext<VehicleInfo>()
                {
                    Result = result,
                    TestedObject = obj,
                    BaseMessage = "Le véhicule est utilisé dans {0}",
                    ColumnName = "Code"
                };



                // Each call looks for rows in the given table whose column equals the vehicle
                // code. The label fills {0} in BaseMessage, so a hit in the weighing bills reads
                // "Le véhicule est utilisé dans les bons de pesée".
                await ConstraintConditionAsync<pbpesee>(context, "les bons de pesée",
                    (PbpeseeFields.CODVEH_VH, x => x.Code));

                await ConstraintConditionAsync<pmcupal>(context, "les palettes de cueillette",
                    (PmcupalFields.VEHCRT_MP, x => x.Code));

                await ConstraintConditionAsync<pmcuact>(context, "les actions des palettes de cueillette",
                    (PmcuactFields.CODVEH_VH, x => x.Code));

                await ConstraintConditionAsync<putimcu>(context, "les profils cueillette utilisateur",
                    (PutimcuFields.DEFVEH_CU, x => x.Code));

            });
        }

        protected override IAsyncValidator<VehicleInfo> GetValidator(UpdateContext updateContext)
        {
            return new FuncAsyncValidator<VehicleInfo>(
            async (obj, result) =>
            {
                result.Check(Conditions.IsRequired<VehicleInfo>(), obj, nameof(VehicleInfo), "L'objet VehicleInfo est obligatoire");

                result.Check(Conditions.IsRequired<string>(), obj.Code, nameof(obj.Code), "Le code est obligatoire");

                // The single & evaluates both operands, so the existence query runs on updates
                // too. Only a creation (null context) whose code is already stored gets the
                // failure. For example, creating code T1 while T1 exists fails, but editing T1
                // does not.
                if (updateContext == null & await
                        ManagerFactory.GetManager<IVehicleManager>().CheckIfExistsAsync(dal.Dal, new VehiclePk() { Code = obj?.Code }))
                {
                    result.AddFailure(new ValidationFailure("Code", obj?.Code, "Le véhicule existe déjà"));
                }

                result.Check(Conditions.IsRequired<string>(), obj.Label, "Libelle", "Le libellé est obligatoire");
                result.Check(Conditions.IsRequired<string>(), obj.ShortLabel, "LibelleReduit", "Le libellé réduit est obligatoire");

                
                // Deactivation is checked only against the current year. The year string from
                // IYearManager filters both queries below, so use in earlier years does not block
                // it.
                if (!obj.ActiveData)
                {
                    string year = await ManagerFactory.GetManager<IYearManager>().GetCurrent(dal.Dal);

                    var weighingOptions = new FindOptions();
                    weighingOptions.Where(
                            Criteria.Equals(PbpeseeFields.ANNEEV_XX, year)).And(Criteria.Equals(PbpeseeFields.CODVEH_VH,
                            obj.Code));

                    if (await ManagerFactory.GetManager<IWeighingBillManager>().CheckIfExistsAsync(dal.Dal, weighingOptions))
                    {

                        result.AddFailure(new ValidationFailure($"Le véhicule {obj.Code} est utilisé dans les pesées, il ne peut pas être rendu inactif"));
                    }

                    var paletteOptions = new FindOptions();
                    // A pallet counts if either its DERVEH_MP or its VEHCRT_MP column holds the
                    // code within that year. This failure and the weighing one can both be
                    // reported together.
                    paletteOptions.Where(
                            Criteria.Equals(PmcupalFields.ANNEEV_XX, year)).And(
                            Criteria.Or(Criteria.Equals(PmcupalFields.DERVEH_MP, obj.Code), Criteria.Equals(PmcupalFields.VEHCRT_MP, obj.Code)));

                    if (await ManagerFactory.GetManager<IPaletteManager>().CheckIfExistsAsync(dal.Dal, paletteOptions))
                    {

                        result.AddFailure(new ValidationFailure($"Le véhicule {obj.Code} est utilisé dans les palettes, il ne peut pas être rendu inactif"));
                    }

                }

            });
        }

        

        
    }
}
