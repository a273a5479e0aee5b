/*
 * Validates a quality criterion before it is saved. The validator is built with the previous
 * version of the criterion, or null for a new one, and that choice decides whether the
 * duplicate-key check or the modification checks run. Field checks and length limits apply in
 * every case. For a criterion that is already in use, it also blocks changes to its type, shorter
 * lengths, and removed list values that are still stored in weighing, palette or delivery records.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Info.Model.Base;
using Id.Common;
using Id.Common.Collections;
using Id.Common.Condition;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Param;
using BriroDor.Validation;
using CalreRex.Info.Business.Parameters;
using CalreRex.Data.Entities.Manager.Deliveries;

namespace CalreRex.Info.Business.Base;

public class QualityCriterionValidator : AbstractAsyncValidator<QualityCriterionInfo>
{
	private IDalApports dal;
	/// <summary>
	/// Null means the object is being created; otherwise it holds the stored state that the new
	/// values are compared against.
	/// </summary>
	private QualityCriterionInfo? previousObject;

	public QualityCriterionValidator(IDalApports dal, QualityCriterionInfo? previousObject)
	{
		this.dal = dal;
		this.previousObject = previousObject;
	}

	protected override async Task DoValidation(QualityCriterionInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
	{
		// Obligatoire
		Validation.Check(result, Conditions.IsRequired<string>(), obj.Code, nameof(obj.Code), "Le code est obligatoire");

		// Existence
		if (previousObject==null)
			await result.CheckNotAsync(new DataExistsCondition<pcritqu>(dal.Dal), new QualityCriterionPk { Code = obj.Code }, nameof(obj.Code), "Le critère existe déjà avec ce code");

		Validation.Check(result, Conditions.IsRequired<string>(), obj.Label, nameof(obj.Label), "Le libellé est obligatoire");
		Validation.Check(result, Conditions.IsRequired<string>(), obj.ShortLabel, nameof(obj.ShortLabel), "Le libellé réduit est obligatoire");
		Validation.Check(result, Conditions.IsInEnum<QualityCriterionDataType>(), obj.DataType, nameof(obj.DataType), "Le type de données est invalide");

		// Length and bound rules apply only to alphanumeric and numeric types; a value-list
		// criterion ignores its constraints.
		if (obj.Constraints != null)
		{
			if (obj.DataType == QualityCriterionDataType.Alphanumeric || obj.DataType == QualityCriterionDataType.Numeric)
			{
				// With a blocking control, both bounds are required as strings, and their format
				// is not checked here.
				if (obj.Constraints.BlockingControl)
				{
					Validation.Check(result, Conditions.IsRequired<string>(), obj.Constraints.MinimumValue, $"{nameof(obj.Constraints)}.{nameof(obj.Constraints.MinimumValue)}", "La borne minimale est obligatoire");
					Validation.Check(result, Conditions.IsRequired<string>(), obj.Constraints.MaximumValue, $"{nameof(obj.Constraints)}.{nameof(obj.Constraints.MaximumValue)}", "La borne maximale est obligatoire");
				}
				Validation.Check(result, Conditions.IsGreaterOrEqualTo(1), (int)obj.Constraints.NumericPartLength, $"{nameof(obj.Constraints)}.{nameof(obj.Constraints.NumericPartLength)}", "La longueur est incorrecte");
				
				// Example: an integer part of 20 and a decimal part of 6 make 26, which fails; 20
				// and 5 make 25, which passes.
				if (obj.DataType == QualityCriterionDataType.Numeric && obj.Constraints.NumericPartLength + obj.Constraints.DecimalPartLength > 25)
				{
					result.AddFailure(new ValidationFailure("La longueur totale (partie entière + partie décimale) ne doit pas excéder 25 caractères"));
				}
				if (obj.DataType == QualityCriterionDataType.Alphanumeric && obj.Constraints.NumericPartLength > 50)
				{
					result.AddFailure(new ValidationFailure("La longueur totale ne doit pas excéder 50 caractères"));
				}
			}
		}

		// A null list is skipped rather than rejected, so a value-list criterion can be saved
		// without any values.
		if (obj.DataType == QualityCriterionDataType.ValueList && obj.Values != null)
		{
			CheckValues(obj.Values, result);
		}

		if (previousObject != null)
		{
			await CheckDataModifications(obj, result, cancellationToken);
		}
	}

	private void CheckValues(IList<QualityCriterionValueInfo> values, ValidationResult result)
	{
		foreach (var value in values)
		{
			Validation.Check(result, Conditions.IsRequired<string>(), value.Code, "Value." + nameof(value.Code), "Le code de la valeur est obligatoire");
			Validation.Check(result, Conditions.IsRequired<string>(), value.Label, "Value." + nameof(value.Label), "Le libellé de la valeur est obligatoire");
		}

		// Duplicate codes produce a single failure for the whole list, not one failure per
		// repeated code.
		if (values.ContainsDuplicates(v => v.Code))
		{
			result.AddFailure(new ValidationFailure("Les codes doivent être différents dans la liste des valeurs de critère"));
		}
	}

	private async Task CheckDataModifications(QualityCriterionInfo obj, ValidationResult result, CancellationToken cancellationToken)
	{
		// Criteria that are not in use can change freely; only stored or configured usage freezes
		// their shape.
		if (!await obj.IsUsed(dal)) {
			return;
		}
		
		if (obj.DataType != previousObject!.DataType)
		{
			result.AddFailure(new ValidationFailure("Le type de données ne peut pas être modifié car le critère est déjà utilisé"));
			// The method returns here because the per-type comparisons below assume that both
			// versions share the same type.
			return;
		}
		
		switch (obj.DataType)
		{
			case QualityCriterionDataType.Alphanumeric:
				// Both versions' constraints are read without a null check, so a used alphanumeric
				// or numeric criterion must carry them. Growing the length is allowed, but
				// shrinking it, for example from 10 to 8, is rejected.
				if (obj.Constraints!.NumericPartLength<previousObject.Constraints!.NumericPartLength)
				{
					result.AddFailure(new ValidationFailure("La longueur ne peut pas être réduite car le critère est déjà utilisé"));
				}
				break;
			case QualityCriterionDataType.Numeric:
				if (obj.Constraints!.NumericPartLength < previousObject.Constraints!.NumericPartLength)
				{
					result.AddFailure(new ValidationFailure("La longueur de la partie entière ne peut pas être réduite car le critère est déjà utilisé"));
				}
				if (obj.Constraints.DecimalPartLength < previousObject.Constraints.DecimalPartLength)
				{
					result.AddFailure(new ValidationFailure("La longueur de la partie décimale ne peut pas être réduite car le critère est déjà utilisé"));
				}
				break;
			case QualityCriterionDataType.ValueList:
				if (obj.Values != null) { 
					// Deleted values are the stored codes of this criterion that are missing from
					// the submitted list. For example, stored A, B, C against submitted A, C gives
					// [B].
					var deletedValues = await ManagerFactory.GetManager<IQualityCriterionListManager>().GetQuery(dal.Dal)
						.Where(x => x.CODCRQ_CQ == obj.Code)
						.Where(x => !obj.Values.Select(v => v.Code).Contains(x.CODVAL_CQ))
						.Select(x => x.CODVAL_CQ)
						.ToListAsync(cancellationToken);
					await CheckDeletedValuesFromList(obj, deletedValues, result, cancellationToken);
				}
				break;
				
		}
	}

	/// <summary>
	/// All three sources are checked without stopping at the first match, so one save can report
	/// weighing, palette and delivery usage together.
	/// </summary>
	private async Task CheckDeletedValuesFromList(QualityCriterionInfo obj, IList<string> deletedValues, ValidationResult result, CancellationToken cancellationToken)
	{
		if (!deletedValues.Any()) {
			return;
		}
		
		var pbPcrquManager = ManagerFactory.GetManager<IWeighingCriterionManager>();
		if (await pbPcrquManager.GetQuery(dal.Dal).Where(wc => wc.CODCRQ_CQ == obj.Code && deletedValues.Contains(wc.VALCRQ_BP)).AnyAsync(cancellationToken))
		{
			result.AddFailure(new ValidationFailure("Des valeurs supprimées sont utilisées dans des critères de pesée"));
		}

		var pmCucrqManager = ManagerFactory.GetManager<IPaletteCriterionManager>();
		if (await pmCucrqManager.GetQuery(dal.Dal).Where(pc => pc.CODCRQ_CQ == obj.Code && deletedValues.Contains(pc.VALEUR_MC)).AnyAsync(cancellationToken))
		{
			result.AddFailure(new ValidationFailure("Des valeurs supprimées sont utilisées dans des critères de palette de cueillette"));
		}
		
		var settings = await ParametersHandler.GetInstance(dal.Tenant).GetDeliveryDataSettings();

		// Deliveries are checked only when the criterion is configured in the delivery settings,
		// because its slot index is what names the delivery column.
		var qualityCriterion = settings.QualityCriteria.FirstOrDefault(c => c.Criterion.Code == obj.Code);
		if (qualityCriterion != null)
		{
			var papportManager = ManagerFactory.GetManager<IDeliveryManager>();
			var query = new FindOptions();
			// The column name is built from the slot index padded to two digits; for example,
			// index 3 gives VCRQ03_PP, which is then matched against the deleted codes.
			query.AddCriterion(Criteria.In($"VCRQ{qualityCriterion.Index:00}_PP", deletedValues));
			if (await papportManager.GetQuery(dal.Dal, query).AnyAsync(cancellationToken))
			{
				result.AddFailure(new ValidationFailure("Des valeurs supprimées sont utilisées dans des critères des apports"));
			}
		}
	}
}
