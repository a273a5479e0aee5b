/*
 * Works on property types stored as pfairev rows by overriding hooks of BasicApportsDataWorker.
 * The save validator it builds learns from the update context whether the call is a creation or an
 * update. Deletion is checked against four tables that may hold the code, and after an update the
 * type's order is copied onto the sharing modes that use it.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Surfaces;
using Id.Common.Condition;
using Id.Common.Info.Business.Worker;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Errors;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Id.Service.Base;
using CalreRex.Data.Base;
using static CalreRex.Info.Model.Surfaces.PropertyTypeInfo;
using Conditions = Id.Common.Condition.Conditions;

namespace CalreRex.Info.Business.Surfaces;

public class PropertyTypeWorker : BasicApportsDataWorker<PropertyTypeInfo, pfairev> {


    public PropertyTypeWorker(IDalApports dal, IDalBase dalBase) : base(dal, dalBase) {

        OptionName = "PS_FAIREV";
        ApplicationName = "VITPRE";
    }

    /// <summary>
    /// Every pmexplo row whose CODFVA_FV equals the saved code gets the new Order in ORDRES_XX, and
    /// all of them are written back in one UpdateAllAsync call; with no matching rows the list is
    /// empty.
    /// </summary>
    protected override async Task AfterUpdate(PropertyTypeInfo newObject, pfairev newData, UpdateContext updateContext, PropertyTypeInfo providedObject, CancellationToken cancellationToken = default) {

        ISharingModeManager manager = ManagerFactory.GetManager<ISharingModeManager>();
        FindOptions options = new FindOptions();
        options.AddCriterion(Criteria.Equals(PmexploFields.CODFVA_FV, newData.CODFVA_FV));
        IList<pmexplo> all = await manager.GetAllAsync(dal.Dal, options);
        foreach (pmexplo exp in all) {
            exp.ORDRES_XX = newObject.Order;
        }
        await manager.UpdateAllAsync(dal.Dal, all);
    }

    protected override IAsyncValidator<PropertyTypeInfo> GetValidator(UpdateContext updateContext) {
        // The previous object is null when there is no update context, which the validator treats
        // as a creation.
        return new CalreRex.Info.Business.Surfaces.PropertyTypeValidator(dal as IDalApports, updateContext?.PreviousObject);
    }

    protected override IAsyncValidator<PropertyTypeInfo> GetDeletionValidator() {
        return new FuncAsyncValidator<PropertyTypeInfo>(async (obj, result) => {

            // Each check below fills {0} with its table label, giving for instance "Le faire
            // valoir est utilisé dans les surfaces".
            var context = new ConstraintConditionContext<PropertyTypeInfo>() { Result = result, TestedObject = obj, BaseMessage = "Le faire valoir est utilisé dans {0}" , ColumnName = "Code"};

            
            await ConstraintConditionAsync<pmexplo>(context, "les modes d'exploitation", (PmexploFields.CODFVA_FV, x=>x.Code));
            await ConstraintConditionAsync<psurfac>(context, "les surfaces", (PsurfacFields.CODFVA_FV, x=>x.Code));
            // Both harvest declaration tables reference the code through MODFVA_DC and share one
            // label.
            await ConstraintConditionAsync<pdrecde>(context, "les déclarations de récolte", (PdrecdeFields.MODFVA_DC, x=>x.Code));
            await ConstraintConditionAsync<pdrecsu>(context, "les déclarations de récolte", (PdrecsuFields.MODFVA_DC, x=>x.Code));

        });
    }
}
