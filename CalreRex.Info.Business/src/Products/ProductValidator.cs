/*
 * Validates a ProductInfo before it is saved. It checks required fields, looks up referenced codes
 * in the database through the DAL, applies rules that depend on product type and claim, and checks
 * per-year and per-center-per-year settings. DoValidation drives every check in a fixed order, and
 * the helpers write into the same ValidationResult instead of returning verdicts. When a previous
 * object is supplied, the save is treated as an update: the code-uniqueness lookup is skipped and
 * CheckDataModifications blocks changes to fields once the product is referenced elsewhere. Those
 * usage lookups go through managers from ManagerFactory, filtered on the product code and
 * optionally a year.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Model.Products;
using Id.Common.Condition;
using Id.Common.Query;
using Id.Common.Query.Simple;
using Id.Common.Validation;
using BriroDor.Validation;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Manager.Entities;
using Id.Common.Query.Criteria;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Harvest.Marc;
using CalreRex.Data.Entities.Manager.Deliveries;
using Id.Common;
using CalreRex.Data.Entities.Manager;
using BriroDor;
using BriroDor.Base;

namespace CalreRex.Info.Business.Products
{
	/// <summary>
	/// Async validator for ProductInfo; whether it validates a creation or an update depends only
	/// on whether previousObject was given.
	/// </summary>
	public class ProductValidator : AbstractAsyncValidator<ProductInfo>
	{
		/// <summary>
		/// Data access used both for existence conditions (through dal.Dal) and for every manager
		/// query.
		/// </summary>
		private IDalApports dal;
		/// <summary>
		/// Stored state of the product being edited; null means a new product, otherwise it is the
		/// baseline that CheckDataModifications compares against.
		/// </summary>
		private ProductInfo previousObject;

		/// <summary>
		/// Creation mode: chains with a null previous object, so the duplicate-code check runs and
		/// the modification checks are skipped.
		/// </summary>
		public ProductValidator(IDalApports dal) : this(dal, null)
		{
		}

		/// <summary>
		/// Update mode when previousObject is not null.
		/// </summary>
		public ProductValidator(IDalApports dal, ProductInfo previousObject)
		{
			this.dal = dal;
			this.previousObject = previousObject;
		}

		/// <summary>
		/// Runs the checks in sequence and never branches on earlier failures, so every check that
		/// applies reports its own message. For example, a missing label and an unknown family both
		/// end up in result.
		/// </summary>
		protected async override Task DoValidation(ProductInfo obj, ValidationResult result, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
		{
            Validation.Check(
				result,
				Conditions.IsRequired<string>(),
				obj.Code,
				nameof(obj.Code),
				"Le code est obligatoire"
			);

			// Uniqueness of the code is checked only for a new product; on update the code already
			// exists, and this check would reject it.
			if (this.previousObject == null)
			{
                await Validation.CheckNotAsync(
                     result,
                     new DataExistsCondition<Data.Entities.Model.pprorec>(dal.Dal),
                     new ProductPk { Code = obj.Code },
                     nameof(obj.Code),
                     "Le produit existe déjà avec ce code"
                 );
            }

			Validation.Check(
				result,
				Conditions.IsRequired<string>(),
				obj.Label,
				nameof(obj.Label),
				"Le libellé est obligatoire"
			);

			Validation.Check(
				result,
				Conditions.IsRequired<string>(),
				obj.ShortLabel,
				nameof(obj.ShortLabel),
				"Le libellé réduit est obligatoire"
			);

			Validation.Check(
				result,
				Conditions.IsRequired<string>(),
				obj.Family,
				nameof(obj.Family),
				"La famille est obligatoire"
			);

			// Runs even when Family is empty, so the lookup is attempted on whatever value is
			// present, in addition to the required check above.
			await Validation.CheckAsync(
				result,
				new DataExistsCondition<Data.Entities.Model.pfampro>(dal.Dal),
				new ProductFamilyPk { Code = obj.Family },
				nameof(obj.Family),
				"La famille n'existe pas"
			);

			// The default fraction is optional; its existence is checked only when a value is
			// given.
			if (!string.IsNullOrEmpty(obj.DefaultFraction))
			{
				await Validation.CheckAsync(
					result,
					new DataExistsCondition<Data.Entities.Model.pfracti>(dal.Dal),
					new FractionPk
					{
						Code = obj.DefaultFraction
					},
					nameof(obj.DefaultFraction),
					"Le fractionnement n'existe pas");
			}

			// The three sub-product types (Mud, Rebeches, Other) take the else branch, which
			// forbids claim data. Every other type must have a productivity and valid yearly data.
			if(!IsSubProduct(obj))
			{
				Validation.Check(
					result,
					Conditions.IsRequired<string>(),
					obj.Productivity,
					nameof(obj.Productivity),
					"Le rendement est obligatoire"
				);

				await Validation.CheckAsync(
					result,
					new DataExistsCondition<Data.Entities.Model.prendte>(dal.Dal),
					new ProductivityPk
					{
						Code = obj.Productivity
					},
					nameof(obj.Productivity),
					"Le rendement n'existe pas"
				);

				// Denomination labels and a claim type are required only for claimed products.
				if (obj.IsClaimed)
				{
					Validation.Check(
						result,
						Conditions.IsRequired<string>(),
						obj.DenominationLabel,
						nameof(obj.DenominationLabel),
						"Le libellé long de la dénomination particulière est obligatoire"
					);

					Validation.Check(
						result,
						Conditions.IsRequired<string>(),
						obj.ShortDenominationLabel,
						nameof(obj.ShortDenominationLabel),
						"Le libellé de la dénomination particulière est obligatoire"
					);

					Validation.Check(
					   result,
					   Conditions.IsDifferent(ClaimType.None),
					   obj.ClaimType,
					   nameof(obj.ClaimType),
					   "Le type de dénomination est obligatoire"
				   );

					// For VintageScale, both percentages must lie in 80..100 and max must be at
					// least min. With min 85 and max 82, the last check fails. The first four
					// checks compare int casts, so a fractional part is dropped before comparing:
					// 100.5 is tested as 100.
					if (obj.ClaimType == ClaimType.VintageScale)
					{
						Validation.Check(
							result,
							Conditions.IsGreaterOrEqualTo(80),
							(int)obj.MinimumPercentage,
							nameof(obj.MinimumPercentage),
							"Le % de cru minimum doit être supérieur ou égal à 80%"
						);

						Validation.Check(
							result,
							Conditions.IsLessOrEqualTo(100),
							(int)obj.MinimumPercentage,
							nameof(obj.MinimumPercentage),
							"Le % de cru minimum doit être inférieur ou égal à 100%"
						);

						Validation.Check(
							result,
							Conditions.IsGreaterOrEqualTo(80),
							(int)obj.MaximumPercentage,
							nameof(obj.MaximumPercentage),
							"Le % de cru maximum doit être supérieur ou égal à 80%"
						);

						Validation.Check(
							result,
							Conditions.IsLessOrEqualTo(100),
							(int)obj.MaximumPercentage,
							nameof(obj.MaximumPercentage),
							"Le % de cru maximum doit être inférieur ou égal à 100%"
						);

						// This comparison uses the uncast values, so min 90.5 and max 90.2 fails
						// here even though both pass the range checks.
						Validation.Check(
							result,
							Conditions.IsGreaterOrEqualTo(obj.MinimumPercentage),
							obj.MaximumPercentage,
							nameof(obj.MaximumPercentage),
							"Le % de cru maximum doit être supérieur ou égal au minimum"
						);
					}
				}

				// Yearly and per-center data are checked only on this non-sub-product path.
				this.CheckYearlyData(obj, result);
				await this.CheckYearlyCenterData(obj, result);
			}
			else
			{
				// Sub-products must leave both denomination labels empty (length 0) and ClaimType
				// at None.
				Validation.Check(
					result,
					Conditions.LengthIs((uint)0),
					obj.DenominationLabel,
					nameof(obj.DenominationLabel),
					"Le libellé de la dénomination particulière ne peut pas être précisé pour ce type de produit"
				);

				Validation.Check(
					result,
					Conditions.LengthIs((uint)0),
					obj.ShortDenominationLabel,
					nameof(obj.ShortDenominationLabel),
					"Le libellé de la dénomination particulière ne peut pas être précisé pour ce type de produit"
				);

				Validation.Check(
					result,
					Conditions.IsEqualTo(ClaimType.None),
					obj.ClaimType,
					nameof(obj.ClaimType),
					"Ce type de produit ne peut pas avoir de paramètres de revendication"
				);
			}
			// Runs for both branches; it does nothing unless previousObject is set.
			await this.CheckDataModifications(obj, result);
		}

		/// <summary>
		/// True only for Mud, Rebeches and Other; these decide which branch of DoValidation
		/// applies.
		/// </summary>
		private bool IsSubProduct(ProductInfo obj)
		{
			if (obj.ProductType == ProductType.Mud || obj.ProductType == ProductType.Rebeches || obj.ProductType == ProductType.Other)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns false for the three sub-product types and for VCC, RoseDeRicey and
		/// Other. Only the remaining types must supply vinification extraction coefficients.
		/// </summary>
		private bool WithVinificationExtraction(ProductInfo obj)
		{
			if (obj.ProductType == ProductType.Mud || obj.ProductType == ProductType.Rebeches || obj.ProductType == ProductType.Other)
			{
				return false;
			}

			if (obj.ProductType == ProductType.VCC || obj.ProductType == ProductType.RoseDeRicey || obj.ProductType == ProductType.Other)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// YearlySettings maps a year key to that year's settings. Each non-null entry is checked
		/// independently, and null entries are skipped. A null dictionary means no yearly data to
		/// check.
		/// </summary>
		private void CheckYearlyData(ProductInfo obj, ValidationResult result)
		{
			if (obj.YearlySettings == null)
			{
				return;
			}

			// Les coefficients ne peuvent pas être attribués à certains produits
			if (this.IsSubProduct(obj))
			{
				result.AddFailure(new ValidationFailure("Les informations annuelles ne peuvent pas être attribuées à ce type de produit"));
			}

			// Each entry's Year must equal its dictionary key; for example, key "2021" holding
			// Year "2020" fails.
			foreach (var infos in obj.YearlySettings)
			{
				ProductYearlyInformations yearly = infos.Value;

				if (yearly != null)
				{
					Validation.Check(
						result,
						Conditions.IsEqualTo(infos.Key),
						yearly.Year,
						nameof(yearly.Year),
						"L'année est invalide"
					);

					// The min <= max check on rebeches applies only when both bounds are strictly
					// positive. Min 0 skips it, while min 12 with max 10 fails.
					if (yearly.Rebeches != null && yearly.Rebeches.MinimumPercent > 0D && yearly.Rebeches.MaximumPercent > 0D)
					{
						Validation.Check(
							result,
							Conditions.IsGreaterOrEqualTo(yearly.Rebeches.MinimumPercent),
							yearly.Rebeches.MaximumPercent,
							"Rebeches.MaximumPercent",
							"L'intervalle du % de rebêches est invalide"
						);
					}

					if (yearly.Mud != null && yearly.Mud.MinimumPercent > 0D && yearly.Mud.MaximumPercent > 0D)
					{
						Validation.Check(
							result,
							Conditions.IsGreaterOrEqualTo(yearly.Mud.MinimumPercent),
							yearly.Mud.MaximumPercent,
							"Mud.MaximumPercent",
							"L'intervalle du % de bourbes est invalide"
						);
					}

					if (yearly.Degree != null)
					{
						if (yearly.Degree.Minimum > 0D && yearly.Degree.Maximum > 0D)
						{
							Validation.Check(
								result,
								Conditions.IsGreaterOrEqualTo(yearly.Degree.Minimum),
								yearly.Degree.Maximum,
								"Degree.Maximum",
								"L'intervalle du degré est invalide"
							);
						}
					}

					// Real extraction settings are required for every year. Kilos and Liters are
					// cast to int before the > 0 test, so 0.5 becomes 0 and fails.
					if (yearly.RealExtractionSettings == null)
					{
						result.AddFailure(new ValidationFailure("Le coefficient d'extraction réel doit être renseigné"));
					}
					else
					{
						Validation.Check(
							result,
							Conditions.IsGreaterThan(0),
							(int)yearly.RealExtractionSettings.Kilos,
							"RealExtractionSettings.Kilos",
							"Le coefficient d'extraction réel doit être renseigné"
						);

						Validation.Check(
							result,
							Conditions.IsGreaterThan(0),
							(int)yearly.RealExtractionSettings.Liters,
							"RealExtractionSettings.Liters",
							"Le coefficient d'extraction réel doit être renseigné"
						);
					}

					// Types that need vinification extraction must supply positive kilos and
					// liters. The other types may send the settings object, but only with both
					// values at 0.
					if (this.WithVinificationExtraction(obj))
					{
						if (yearly.VinificationExtractionSettings == null)
						{
							result.AddFailure(new ValidationFailure("Le coefficient d'extraction de vinification doit être renseigné"));
						}
						else
						{
							Validation.Check(
								result,
								Conditions.IsGreaterThan(0),
								(int)yearly.VinificationExtractionSettings.Kilos,
								"VinificationExtractionSettings.Kilos",
								"Le coefficient d'extraction de vinification doit être renseigné"
							);

							Validation.Check(
								result,
								Conditions.IsGreaterThan(0),
								(int)yearly.VinificationExtractionSettings.Liters,
								"VinificationExtractionSettings.Liters",
								"Le coefficient d'extraction de vinification doit être renseigné"
							);
						}
					}
					else if (yearly.VinificationExtractionSettings != null)
					{
						if (yearly.VinificationExtractionSettings.Kilos != 0 || yearly.VinificationExtractionSettings.Liters != 0)
						{
							result.AddFailure(new ValidationFailure("Le coefficient d'extraction de vinification ne pas doit être renseigné pour ce type de produit"));
						}
					}

					// The gross-to-net coefficient must be strictly positive, so 0 or a negative
					// value fails.
					Validation.Check(
						result,
						Conditions.IsGreaterThan(0D),
						yearly.GrossNetVolumeCoefficient,
						nameof(yearly.GrossNetVolumeCoefficient),
						"Le coefficient de conversion brut -> net est obligatoire"
					);

					// For claimed products, every year must also declare a kind other than None.
					if (obj.IsClaimed)
					{
						Validation.Check(
						result,
						Conditions.IsDifferent(DeclarationKind.None),
						yearly.DeclarationKind,
						nameof(yearly.DeclarationKind),
						"le type de DR est obligatoire"
					);
					}
				}
			}
		}

		/// <summary>
		/// YearlyCenterSettings maps a year key to a collection of per-center entries. Each entry
		/// is checked against the yearly bounds for its own Year, which come from the submitted
		/// YearlySettings or else from the database.
		/// </summary>
		private async Task CheckYearlyCenterData(ProductInfo obj, ValidationResult result)
		{
			if (obj.YearlyCenterSettings == null)
			{
				return;
			}

			// Les coefficients ne peuvent pas être attribués à certains produits
			if (this.IsSubProduct(obj))
			{
				result.AddFailure(new ValidationFailure("Les informations annuelles ne peuvent pas être attribuées à ce type de produit"));
			}

			// Caches yearly settings by year, so GetYearlyInformations, which may query the
			// database, runs once per year that resolves.
			IDictionary<string, ProductYearlyInformations> yearlyInfos = new Dictionary<string, ProductYearlyInformations>();

			foreach (var infos in obj.YearlyCenterSettings)
			{
				if (infos.Value != null)
				{
					foreach (ProductYearlyCenterInformations yearlyCenter in infos.Value)
					{
						// Cette récupération s'effectue annuellement
						ProductYearlyInformations yearly;
						if (!yearlyInfos.TryGetValue(yearlyCenter.Year, out yearly))
						{
							yearly = await this.GetYearlyInformations(obj, yearlyCenter.Year);
						
							// With no yearly settings for that year, the entry is reported and
							// skipped. Nothing is cached in that case, so each later entry for the
							// same year retries the lookup and adds its own failure.
							if (yearly == null)
							{
								result.AddFailure(new ValidationFailure("Les paramètres par centre ne peuvent pas être pris en compte, il n'y a pas de paramètres annuels en " + yearlyCenter.Year));
								continue; 
							}

							yearlyInfos[yearlyCenter.Year] = yearly;
						}

						// The year check compares against the outer key, while the bounds above
						// were looked up by the entry's own Year.
						Validation.Check(
							result,
							Conditions.IsEqualTo(infos.Key),
							yearlyCenter.Year,
							nameof(yearlyCenter.Year),
							"L'année est invalide"
						);
						
						Validation.Check(
							result,
							Conditions.IsRequired<string>(),
							yearlyCenter.Center,
							nameof(yearlyCenter.Center),
							"Le centre est obligatoire"
						);

						// The center must be present and must exist in the database; both failures
						// can occur for the same entry.
						await Validation.CheckAsync(
							result,
							new DataExistsCondition<Data.Entities.Model.pcentre>(dal.Dal),
							new CenterPk
							{
								Code = yearlyCenter.Center
							},
							nameof(yearlyCenter.Center),
							"Le centre n'existe pas"
						);

						// Applies only when both the center and the year define rebeches. The
						// center's min and max must lie inside the year's range, min must not
						// exceed max, and the marc percent must lie in the center's range. With a
						// year range of 2..5 and a center range of 3..4, marc 3.5 passes and 4.5
						// fails.
						if (yearlyCenter.Rebeches != null && yearly.Rebeches != null)
						{
							Validation.Check(
							   result,
							   Conditions.IsGreaterOrEqualTo(yearly.Rebeches.MinimumPercent),
							   ((RebechesSettings)yearlyCenter.Rebeches).MinimumPercent,
							   "Rebeches.MinimumPercent",
							   "Le pourcentage minimum  du centre doit être supérieur ou égal au minimum de l'année"
						   );

							Validation.Check(
								result,
								Conditions.IsLessOrEqualTo(yearly.Rebeches.MaximumPercent),
								((RebechesSettings)yearlyCenter.Rebeches).MinimumPercent,
								"Rebeches.MinimumPercent",
								"Le pourcentage minimum  du centre doit être inférieur ou égal au maximum de l'année"
							);

							Validation.Check(
								result,
								Conditions.IsGreaterOrEqualTo(yearly.Rebeches.MinimumPercent),
								((RebechesSettings)yearlyCenter.Rebeches).MaximumPercent,
								"Rebeches.MaximumPercent",
								"Le pourcentage maximum  du centre doit être supérieur ou égal au minimum de l'année"
							);

							Validation.Check(
								result,
								Conditions.IsLessOrEqualTo(yearly.Rebeches.MaximumPercent),
								((RebechesSettings)yearlyCenter.Rebeches).MaximumPercent,
								"Rebeches.MaximumPercent",
								"Le pourcentage maximum  du centre doit être inférieur ou égal au maximum de l'année"
							);

							Validation.Check(
							   result,
							   Conditions.IsGreaterOrEqualTo(((RebechesSettings)yearlyCenter.Rebeches).MinimumPercent),
							   ((RebechesSettings)yearlyCenter.Rebeches).MaximumPercent,
							   "Rebeches.MaximumPercent",
							   "L'intervalle du % de rebêches est incorrect pour le centre"
						   );

							Validation.Check(
								result,
								Conditions.IsGreaterOrEqualTo(((RebechesSettings)yearlyCenter.Rebeches).MinimumPercent),
								yearlyCenter.Rebeches.MarcPercent,
								"Rebeches.MarcPercent",
								"Le pourcentage de rebêches du marc doit être compris entre le minimum et le maximum"
							);

							Validation.Check(
								result,
								Conditions.IsLessOrEqualTo(((RebechesSettings)yearlyCenter.Rebeches).MaximumPercent),
								yearlyCenter.Rebeches.MarcPercent,
								"Rebeches.MarcPercent",
								"Le pourcentage de rebêches du marc doit être compris entre le minimum et le maximum"
							);
						}

						// For mud, only the marc percent is checked, and it is checked against the
						// year's min and max rather than the center's own bounds.
						if (yearlyCenter.Mud != null && yearly.Mud != null)
						{
							Validation.Check(
								result,
								Conditions.IsGreaterOrEqualTo(yearly.Mud.MinimumPercent),
								yearlyCenter.Mud.MarcPercent,
								"Mud.MarcPercent",
								"Le pourcentage de bourbes du marc doit être compris entre le minimum et le maximum"
							);

							Validation.Check(
								result,
								Conditions.IsLessOrEqualTo(yearly.Mud.MaximumPercent),
								yearlyCenter.Mud.MarcPercent,
								"Mud.MarcPercent",
								"Le pourcentage de bourbes du marc doit être compris entre le minimum et le maximum"
							);
						}

						yearly = null;
					}
				}
			}
		}

		/// <summary>
		/// Returns the submitted settings for the year when present. Otherwise it loads the stored
		/// yearly details for this product code and year and maps them. The caller treats a null
		/// result as missing yearly settings.
		/// </summary>
		private async Task<ProductYearlyInformations> GetYearlyInformations(ProductInfo obj, string year)
		{
			if (obj.YearlySettings != null)
			{
				ProductYearlyInformations yearly;
				if (obj.YearlySettings.TryGetValue(year, out yearly))
				{
					return yearly;
				}
			}

			// Charge les infos manquantes
			IProductYearlyDetailsManager manager = ManagerFactory.GetManager<IProductYearlyDetailsManager>();
			var yearlyDetails = await manager.GetByCode(dal.Dal, new ProductYearlyDetailsPk { Code = obj.Code, Year = year }).GetObjectAsync();

			return Id.Common.Mapping.MapperFacade.Map<Data.Entities.Model.pprovaa, ProductYearlyInformations>(yearlyDetails);
		}

		/// <summary>
		/// Update-only checks that freeze certain fields once the product is referenced elsewhere.
		/// Each blocked change adds a failure naming the field and carrying the new value.
		/// </summary>
		private async Task CheckDataModifications(ProductInfo obj, ValidationResult result)
		{
			if (this.previousObject == null)
			{
				return;
			}

			// Color, product type and family are frozen when the deletion validator reports any
			// usage.
			if (await this.IsUsed(obj))
			{
				if (obj.Color != this.previousObject.Color)
				{
					result.AddFailure(new ValidationFailure(nameof(obj.Color), obj.Color, "Le produit est utilisé, la couleur ne peut pas être changée"));
				}

				if (obj.ProductType != this.previousObject.ProductType)
				{
					result.AddFailure(new ValidationFailure(nameof(obj.ProductType), obj.ProductType, "Le produit est utilisé, le type de produit ne peut pas être changé"));
				}

				if (!obj.Family.Equals(this.previousObject.Family))
				{
					result.AddFailure(new ValidationFailure(nameof(obj.Family), obj.Family, "Le produit est utilisé, la famille ne peut pas être changée"));
				}
			}

			// Mud and Rebeches stop here, so the usage-dependent checks below
			// never run for them. Other is not in this list and still goes through them.
			if (obj.ProductType == ProductType.Mud || obj.ProductType == ProductType.Rebeches)
			{
				return;
			}

			// Checks weighings first and queries batches only if no weighing matched. Both queries
			// cover all years, because no year is passed.
			bool isUsed = await this.IsInWeighing(obj);

			if (!isUsed)
			{
				isUsed = await this.IsInBatch(obj);
			}

			if (isUsed)
			{
				// When the product appears in weighings or batches, the vintage percentages, claim
				// flag and productivity must stay as they were.
				if (!obj.MinimumPercentage.Equals(this.previousObject.MinimumPercentage))
				{
					result.AddFailure(new ValidationFailure(nameof(obj.MinimumPercentage), obj.MinimumPercentage, "Le produit est utilisé en pesée ou lots, le % minimum de cru ne peut pas être changé"));
				}

				if (!obj.MaximumPercentage.Equals(this.previousObject.MaximumPercentage))
				{
					result.AddFailure(new ValidationFailure(nameof(obj.MaximumPercentage), obj.MaximumPercentage, "Le produit est utilisé en pesée ou lots, le % maximum de cru ne peut pas être changé"));
				}

				isUsed = obj.IsClaimed;
				if (!isUsed.Equals(this.previousObject.IsClaimed))
				{
					result.AddFailure(new ValidationFailure(nameof(obj.IsClaimed), obj.IsClaimed, "Le produit est utilisé en pesée ou lots, la revendication ne peut pas être changée"));
				}

				if (!string.Equals(obj.Productivity, this.previousObject.Productivity))
				{
					result.AddFailure(new ValidationFailure(nameof(obj.Productivity), obj.Productivity, "Le produit est utilisé en pesée ou lots, le rendement ne peut pas être changé"));
				}
			}

			// Per-year locks: each submitted year is compared with the stored details for that
			// year, and years with no stored row are left alone.
			if (obj.YearlySettings != null)
			{
				foreach (ProductYearlyInformations yearlySettings in obj.YearlySettings.Values)
				{
					// A true result skips the year entirely. Since CanChangeProductivity returns
					// true for every type except VCC, RoseDeRicey and Other, only those three
					// reach the comparisons below.
					if (await this.CanChangeProductivity(obj, yearlySettings.Year))
					{
						continue;
					}

					IProductYearlyDetailsManager manager = ManagerFactory.GetManager<IProductYearlyDetailsManager>();
					var existingYearlyDetails = await manager.GetByCode(dal.Dal, new ProductYearlyDetailsPk { Code = obj.Code, Year = yearlySettings.Year }).GetObjectAsync();

					if (existingYearlyDetails != null)
					{
						ProductYearlyInformations existing = Id.Common.Mapping.MapperFacade.Map<Data.Entities.Model.pprovaa, ProductYearlyInformations>(existingYearlyDetails);

						isUsed = await this.IsInMarc(obj, yearlySettings.Year);
						bool inMarc = isUsed;
						bool inDeliveries = await this.IsInDeliveries(obj, yearlySettings.Year);

						// Real extraction values are locked if the year appears in marcs or
						// deliveries. The gross-to-net coefficient, checked next, is locked only
						// by marcs.
						if ((inMarc || inDeliveries) && yearlySettings.RealExtractionSettings != null)
						{
							if (yearlySettings.RealExtractionSettings.Kilos != existing.RealExtractionSettings.Kilos || yearlySettings.RealExtractionSettings.Liters != existing.RealExtractionSettings.Liters)
							{
								result.AddFailure(new ValidationFailure("RealExtractionSettings.Kilos", yearlySettings.RealExtractionSettings.Kilos, "Le produit est utilisé, le rendement du produit ne peut pas être changé"));
							}
						}

						if (inMarc && yearlySettings.GrossNetVolumeCoefficient != existing.GrossNetVolumeCoefficient)
						{
							result.AddFailure(new ValidationFailure(nameof(yearlySettings.GrossNetVolumeCoefficient), yearlySettings.GrossNetVolumeCoefficient, "Le produit est utilisé, le coefficient volume brut -> net ne peut pas être changé"));
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns false only for VCC, RoseDeRicey or Other when the product appears in deliveries
		/// or batches for that year. Deliveries are queried first, and batches only if deliveries
		/// found nothing.
		/// </summary>
		private async Task<bool> CanChangeProductivity(ProductInfo obj, string year)
		{
			if (obj.ProductType == ProductType.VCC || obj.ProductType == ProductType.RoseDeRicey || obj.ProductType == ProductType.Other)
			{
				if (await this.IsInDeliveries(obj, year))
				{
					return false;
				}

				if (await this.IsInBatch(obj, year))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Reuses the deletion rules as a usage test: the product counts as used when validating
		/// its deletion produces any failure. A fresh result is used, so those failures never reach
		/// the caller's result.
		/// </summary>
		private async Task<bool> IsUsed(ProductInfo obj)
		{
			ProductDeletionValidator validator = new ProductDeletionValidator(this.dal);

			ValidationResult message = new ValidationResult();

			await validator.Validate(obj, message);

			return !message.IsValid;
		}

		/// <summary>
		/// Checks whether any weighing ventilation row has this product code. When a non-empty year
		/// is given, a second criterion on the year column is added to the same options.
		/// </summary>
		private async Task<bool> IsInWeighing(ProductInfo obj, string year = null)
		{
			FindOptions options = new FindOptions();
			options.AddCriterion(Criteria.Equals(PbpventFields.CODDEN_DM, obj.Code));

			if (!string.IsNullOrEmpty(year))
			{
				options.AddCriterion(Criteria.Equals(PbpventFields.ANNEEV_XX, year));
			}

			return await ManagerFactory.GetManager<IWeighingVentilationManager>().CheckIfExistsAsync(dal.Dal, options);
		}

		/// <summary>
		/// Same lookup as IsInWeighing, but on grape batches.
		/// </summary>
		private async Task<bool> IsInBatch(ProductInfo obj, string year = null)
		{
			FindOptions options = new FindOptions();
			options.AddCriterion(Criteria.Equals(PbplotsFields.CODDEN_DM, obj.Code));

			if (!string.IsNullOrEmpty(year))
			{
				options.AddCriterion(Criteria.Equals(PbplotsFields.ANNEEV_XX, year));
			}

			return await ManagerFactory.GetManager<IGrapesBatchManager>().CheckIfExistsAsync(dal.Dal, options);
		}

		/// <summary>
		/// Same lookup on marcs; CheckDataModifications calls it once per submitted year that has
		/// stored details.
		/// </summary>
		private async Task<bool> IsInMarc(ProductInfo obj, string year = null)
		{
			FindOptions options = new FindOptions();
			options.AddCriterion(Criteria.Equals(PpmarcsFields.CODDEN_DM, obj.Code));

			if (!string.IsNullOrEmpty(year))
			{
				options.AddCriterion(Criteria.Equals(PpmarcsFields.ANNEEV_XX, year));
			}

			return await ManagerFactory.GetManager<IMarcManager>().CheckIfExistsAsync(dal.Dal, options);
		}

		/// <summary>
		/// A delivery matches when any of its three product columns holds the code; the optional
		/// year criterion is added alongside that Or group.
		/// </summary>
		private async Task<bool> IsInDeliveries(ProductInfo obj, string year = null)
		{
			FindOptions options = new FindOptions();
			options.AddCriterion(Criteria.Or(
				Criteria.Equals(PapportFields.PSDENO_PP, obj.Code),
				Criteria.Equals(PapportFields.LLDENO_PP, obj.Code),
				Criteria.Equals(PapportFields.PRODEC_PP, obj.Code)
			));

			if (!string.IsNullOrEmpty(year))
			{
				options.AddCriterion(Criteria.Equals(PapportFields.ANNEEV_XX, year));
			}

			return await ManagerFactory.GetManager<IDeliveryManager>().CheckIfExistsAsync(dal.Dal, options);
		}
	}
}
