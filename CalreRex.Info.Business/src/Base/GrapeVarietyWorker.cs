/*
 * Validates grape variety records before they are saved or deleted, on top of the generic data
 * worker it extends. On save, the validator checks the code, labels and colour, and it checks for
 * an existing record with the same code only when no update context is supplied, which is how a
 * creation is told apart from an update. On delete, it runs one foreign-key check per table that
 * stores the variety code and adds a failure to the shared result for each table that still uses
 * it.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Base;

using CalreRex.Info.Model.Base;
using Id.Base.Info.Model;

using BriroDor.Base;

using Id.Service.Impl;
using Id.Service.Base;
using Id.Service.Impl.Base;

using Id.Common;
using Id.Common.Condition;
using Id.Common.Info.Business.Worker;
using Id.Common.Log;
using Id.Common.Model;
using Id.Common.Query;
using Id.Common.Tools;
using Id.Common.Validation;

using BriroDor;
using BriroDor.Param;
using BriroDor.Validation;


using static Id.Common.Info.Business.Conditions.DataConditions;

namespace CalreRex.Info.Business.Base;

public class GrapeVarietyWorker : BasicApportsDataWorker<GrapeVarietyInfo, pcepage>
{
    /// <summary>
    /// The option and application names are set once here; they are passed on as given and not read
    /// again anywhere in this class.
    /// </summary>
    public GrapeVarietyWorker(IDalApports dal, IDalBase dalBase) : base(dal, dalBase)
    {
		OptionName = "PS_CEPAGE";
		ApplicationName = "VITPRE";
    }

    protected override IAsyncValidator<GrapeVarietyInfo> GetValidator(UpdateContext updateContext)
    {
        return new FuncAsyncValidator<GrapeVarietyInfo>(
		async (obj, result) =>
		{
			// Obligatoire
			Validation.Check(result, Conditions.IsRequired<string>(), obj.Code, nameof(obj.Code), "Le code est obligatoire");
			// A null update context means a creation, so only new records are checked for an
			// existing key; an update keeps its code and would otherwise always collide with
			// itself.
			if (updateContext == null)
				await result.CheckNotAsync(new DataExistsCondition<pcepage>(dal.Dal), new GrapeVarietyPk { Code = obj.Code },nameof(obj.Code), "Le cépage existe déjà avec ce code");
			// Format
			Validation.Check(result, CheckCode(), obj.Code, nameof(obj.Code), "Le code est invalide");
			Validation.Check(result, Conditions.IsRequired<string>(), obj.Label, "Libelle", "Le libellé est obligatoire");
			Validation.Check(result, Conditions.IsRequired<string>(), obj.ShortLabel, "LibelleReduit", "Le libellé réduit est obligatoire");
			Validation.Check(result, Conditions.IsRequired<string>(), obj.Color, "Couleur", "La couleur est obligatoire");

			// Valeurs
			Validation.Check(result, Conditions.IsIn(["BLC", "NOI", "ROS", "GRI"]), obj.Color, "Couleur", "La couleur est invalide");
		});
    }

    /// <summary>
    /// The deletion validator can report several tables in one result, because the checks run one
    /// after another and none of them returns early.
    /// </summary>
    protected override IAsyncValidator<GrapeVarietyInfo> GetDeletionValidator() => new FuncAsyncValidator<GrapeVarietyInfo>(async (obj, result) =>
	{
		// Controle de clé étrangere
		ConstraintConditionContext<GrapeVarietyInfo> context = new ()
		{
			Result = result,
			TestedObject = obj,
			BaseMessage = "Le cépage est utilisé dans {0}",
			ColumnName = nameof(obj.Code)
		};
        // Each call below reuses the same context, with its message containing a {0} slot, and
        // passes a label for the table along with the column to match against the variety code.
        await ConstraintConditionAsync<psurfac>(
			context,
			"les surfaces",
			(PsurfacFields.CODCEP_CE, x => x.Code)
        );
        await ConstraintConditionAsync<psurfpa>(
			context,
			"les parcelles d'encépagement",
			(PsurfpaFields.CODCEP_CE, x => x.Code)
        );
        await ConstraintConditionAsync<pbprapp>(
			context,
			"les lignes de pesée",
			(PbprappFields.CODCEP_CE, x => x.Code)
        );
        await ConstraintConditionAsync<ppmarcs>(
			context,
			"les marcs",
			(PpmarcsFields.CODCEP_CE, x => x.Code)
        );
        await ConstraintConditionAsync<pbplots>(
			context,
			"les lots",
			(PbplotsFields.CODCEP_CE, x => x.Code)
        );
        // Deliveries reference a variety through four columns rather than one, so all four are
        // passed as candidate keys for the same code.
        await ConstraintConditionAsync<papport>(
			context,
			"les apports",
			(new KeyCandidates([PapportFields.PSCEPA_PP, PapportFields.LLCEPA_PP, PapportFields.SCCEPA_PP, PapportFields.SDCEPA_PP]), x => x.Code)
        );
        await ConstraintConditionAsync<pcaldet>(
			context,
			"les documents de facturation",
			(PcaldetFields.CODCEP_CE, x => x.Code)
        );
        await ConstraintConditionAsync<pcompro>(
			context,
			"les produits",
			(PcomproFields.CODCEP_CE, x => x.Code)
        );
    });
}
