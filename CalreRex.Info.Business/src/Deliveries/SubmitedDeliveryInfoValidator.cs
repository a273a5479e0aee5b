/*
 * Validates a submitted delivery: identifier, year, center, harvester and line type are required,
 * and the criteria, custom data and additional quantities arrays must have 10, 5 and 5 entries
 * when present. Harvest and duty surfaces, when given, go through SurfaceIdentifierValidator into
 * the same result. Each criterion value is matched by its position to a quality criterion whose
 * code is stored in a parameter row, then checked by CriterionChecker.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.Deliveries;
using CalreRex.Info.Model.Harvest;
using Id.Common.Builder;
using Id.Common.Condition;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor;
using BriroDor.Base;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Deliveries
{
	internal class SubmitedDeliveryInfoValidator : AbstractAsyncValidator<SubmitedDeliveryInfo>
	{
		private ILanteNiaDal dal;
		/// <summary>
		/// Quality criteria are looked up through this cache, built in the constructor from the
		/// same dal.
		/// </summary>
		private ICache<IPrimaryKey<pcritqu>, pcritqu> critCache;

		public SubmitedDeliveryInfoValidator(ILanteNiaDal dal)
		{
			this.dal = dal;
			critCache = ManagerFactory.CreateDataCache<pcritqu, IQualityCriterionManager>(dal);
		}

		protected override async Task DoValidation(SubmitedDeliveryInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
		{
			// L'objet ne doit pas être null
			Check(result, Conditions.IsNotNull<SubmitedDeliveryInfo>(), obj, "ApportSubmitInfo", "L'objet ne doit pas être null");

			// Identifiant
			Check(result, Conditions.IsRequired<string>(), obj?.Identifier, "Identifiant", "L'identifiant est obligatoire");

			// Annee
			Check(result, Conditions.IsRequired<string>(), obj?.Year, "Annee", "L'année est obligatoire");

			// Centre
			Check(result, Conditions.IsRequired<CenterIdentifier>(), obj?.Center, "Centre", "Le centre est obligatoire");

			// Livreur
			Check(result, Conditions.IsRequired<HarvesterIdentifier>(), obj?.Harvester, "Livreur", "Le livreur est obligatoire");

			// TypeLigne
			if (obj == null || !obj.LineType.HasValue)
			{
				// LineType is nullable; a null object and a missing value both give this failure,
				// with null as the attempted value.
				result.AddFailure(new ValidationFailure("TypeLigne", null, "Le type de ligne est obligatoire"));
			}

			// Criteres
			if (obj?.Criteria != null)
			{
				// A wrong length is reported, yet each entry is still checked below against the
				// parameter for its position.
				Check(result, Conditions.IsEqualTo(10), obj.Criteria.Length, "Criteres", "Le tableau de critères doit avoir une taille de 10");
				await DoValidationCriteres(obj.Criteria, result);
			}

			// Particularites
			if (obj?.CustomData != null)
			{
				Check(result, Conditions.IsEqualTo(5), obj.CustomData.Length, "Particularites", "Le tableau de particularités doit avoir une taille de 5");
			}

			// QuantitesComplementaires
			if (obj?.AdditionalQuantities != null)
			{
				Check(result, Conditions.IsEqualTo(5), obj.AdditionalQuantities.Length, "QuantitesComplementaires", "Le tableau de quantités complémentaires doit avoir une taille de 5");
			}

			// SurfaceRecolte
			if (obj?.HarvestSurface != null)
			{
				await new SurfaceIdentifierValidator().Validate(obj?.HarvestSurface, result);
			}

			// SurfaceExploitation
			if (obj?.DutySurface != null)
			{
				await new SurfaceIdentifierValidator().Validate(obj?.DutySurface, result);
			}
		}

		/// <summary>
		/// Every entry yields at most one failure: unknown parameter, unknown criterion, or a value
		/// refused by the checker.
		/// </summary>
		private async Task DoValidationCriteres(string[] criteres, ValidationResult result)
		{
			var checker = new CriterionChecker(dal);

			// Retrieve APPT_CRQ_ en paramétrage
			var managerParam = ManagerFactory.GetManager<IParameterManager>();

			for (int i=0; i < criteres.Length; i++)
			{
				var options = new FindOptions();
				// Position i maps to APPT_CRQ_ plus a two-digit index, e.g. index 0 reads
				// APPT_CRQ_01 and index 9 reads APPT_CRQ_10; a longer array asks for APPT_CRQ_11
				// and beyond.
				options.AddCriterion(Criteria.Equals("CODPAR_PG", "APPT_CRQ_" + (i + 1).ToString("00")));

				var param = await managerParam.GetQuery(dal, options).FirstOrDefaultAsync();

				// A missing parameter or an empty value is reported as an unknown criterion for
				// that entry.
				if (param == null || string.IsNullOrEmpty(param.VALEUR_PG))
				{
					result.AddFailure(new ValidationFailure("Criteres", criteres[i], "Le critère n'existe pas", FailureLevel.Error));
				}
				else
				{
					var crit = await critCache.Get(new QualityCriterionPk { Code = param.VALEUR_PG });
					if (crit == null)
					{
						result.AddFailure(new ValidationFailure("Criteres", criteres[i], "Le critère n'existe pas", FailureLevel.Error));
						// The checker is skipped when the code held in the parameter has no
						// matching criterion.
						continue;
					}
					// Item1 tells whether the value is accepted and Item2 holds the message; the
					// failure records the criterion, not the raw string, as its value.
					var message = await checker.Check(crit, criteres[i]);
					if (!message.Item1)
					{
						result.AddFailure(new ValidationFailure("Criteres", crit, message.Item2));
					}
				}
			}
		}
	}
}
