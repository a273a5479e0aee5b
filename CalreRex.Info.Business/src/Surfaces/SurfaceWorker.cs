/*
 * Manages harvest surface records for a campaign year through the base data worker's create,
 * update and delete hooks. Before a create or update, it fills derived fields from the row's
 * sharing mode, that mode's property type and the harvest product: part and harvest area, sharing
 * type, line type, duties sharing and product family. After a create or update, it writes a
 * mirrored row for the sharing third, holding the remaining area with the harvester and third
 * codes exchanged. After a deletion, it removes that mirrored row. Each of these after-hooks then
 * flags the indicators of the affected harvesters and recomputes their cumulative sums. Reading
 * filters surfaces by year, company and harvester, limited to the companies the current user may
 * access.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.Surfaces;
using Id.Common.Info.Business.Worker;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Security.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.Surfaces
{
	/// <summary>
	/// Handles surface actions.
	/// </summary>
	public class SurfaceWorker : BasicApportsDataWorker<SurfaceInfo, psurfac>
	{
		#region Initializing

		public SurfaceWorker(IDalApports dal, CalreRex.Data.Base.IDalBase dalBase)
			: base(dal, dalBase)
		{
			ApplicationName = "VITPRE";
			OptionName = "PT_SURFMJ";
		}

		#endregion Initializing
		#region Validation

		/// <inheritdoc />
		protected override async Task BeforeCreation(SurfaceInfo newObject, CancellationToken cancellationToken = default)
		{
			// The identifier is assigned before the row is saved, so the mirrored row cloned from
			// it carries the same identifier. CreateOtherPart and DeleteOtherPart later find that
			// row by year, sharing third and this identifier.
			newObject.Identifier = IdGen.GetId();

			await CompleteSurfaceInformations(newObject);
		}

		/// <inheritdoc />
		protected override async Task AfterCreation(SurfaceInfo newObject, psurfac raw, SurfaceInfo? providedObject, CancellationToken cancellationToken = default)
		{
			// A null update context means there is no previous sharing third whose row must be
			// removed first.
			await CreateOtherPart(newObject, raw, null);

			// Both the main harvester and, when present, the sharing third own a row that just
			// changed, so both get their indicators and sums refreshed.
			IList<string> harvesters = new List<string>();
			harvesters.Add(newObject.Harvester);

			if (!string.IsNullOrEmpty(newObject.Exploitation.SharingThird))
			{
				harvesters.Add(newObject.Exploitation.SharingThird);
			}

			await UpdateHarvesterData(newObject.Year, newObject.Company, harvesters);
		}

		/// <inheritdoc />
		protected override async Task BeforeUpdate(SurfaceInfo providedObject, UpdateContext updateContext, CancellationToken cancellationToken = default)
		{
			await CompleteSurfaceInformations(providedObject);
		}

		/// <inheritdoc />
		protected override async Task AfterUpdate(SurfaceInfo newObject, psurfac newData, UpdateContext updateContext, SurfaceInfo? providedObject, CancellationToken cancellationToken = default)
		{
			await CreateOtherPart(newObject, newData, updateContext);

			IList<string> harvesters = new List<string>();
			harvesters.Add(newObject.Harvester);

			if (!string.IsNullOrEmpty(newObject.Exploitation.SharingThird))
			{
				harvesters.Add(newObject.Exploitation.SharingThird);
			}

			// The previous sharing third is added as well, so a third that was removed or replaced
			// also has its flag and sums recomputed.
			if (!string.IsNullOrEmpty(updateContext.PreviousObject.Exploitation.SharingThird))
			{
				harvesters.Add(updateContext.PreviousObject.Exploitation.SharingThird);
			}

			await UpdateHarvesterData(newObject.Year, newObject.Company, harvesters);
		}

		/// <inheritdoc />
		protected override async Task AfterDeletion(SurfaceInfo existingObject, CancellationToken cancellationToken = default)
		{
			// The mirrored row of the sharing third is deleted before the sums are recomputed, so
			// it no longer counts.
			await DeleteOtherPart(existingObject);

			IList<string> harvesters = new List<string>();
			harvesters.Add(existingObject.Harvester);

			if (!string.IsNullOrEmpty(existingObject.Exploitation.SharingThird))
			{
				harvesters.Add(existingObject.Exploitation.SharingThird);
			}

			await UpdateHarvesterData(existingObject.Year, existingObject.Company, harvesters);
		}

		/// <inheritdoc />
		protected override async Task CheckDataKeyAccess(BusinessKey<psurfac> key, CancellationToken cancellationToken = default)
		{
			// The cast requires the key to be a SurfaceKey; any other key type throws
			// InvalidCastException.
			SurfaceKey monKey = (SurfaceKey)key;

			await DataAccessGuard.CheckCompanyAccess((IDalApports)dal, monKey.Company);
		}

		/// <inheritdoc />
		protected override IAsyncValidator<SurfaceInfo>? GetValidator(UpdateContext? updateContext)
		{
			// On creation the update context is null, so the validator receives no previous
			// object.
			return new SurfaceValidator((IDalApports)dal, updateContext?.PreviousObject);
		}

		/// <inheritdoc />
		protected override IAsyncValidator<SurfaceInfo>? GetDeletionValidator()
		{
			// Every check adds its failure to the same result, so the user sees all reasons at
			// once instead of only the first.
			return new FuncAsyncValidator<SurfaceInfo>(async (obj, result) =>
			{
				SurfaceHelper helper = new SurfaceHelper((IDalApports)dal);

				if (helper.IsInWeighing(obj))
				{
					result.AddFailure(new ValidationFailure("Surface", obj, "Des pesées ont été effectuées sur cette surface de récolte"));
				}

				// Rows of line type Bailleur cannot be deleted directly, even though no weighing uses
				// them.
				if (obj.Exploitation.LineType == Info.Model.Surfaces.SurfaceLineType.Bailleur)
				{
					result.AddFailure(new ValidationFailure("Surface", obj, "Une surface bailleur ne peut pas être supprimée"));
				}

				ConstraintConditionContext<SurfaceInfo> context = new()
				{
					Result = result,
					TestedObject = obj,
					BaseMessage = "La surface est utilisée dans {0}",
					ColumnName = "Identifier"
				};

				// The same contribution check runs twice, once against the SDIDEN_PP column and
				// once against SCIDEN_PP. A contribution of that year and harvester that names
				// this surface identifier in either column blocks the deletion.
				await ConstraintConditionAsync<papport>(context, "les apports",
					(PapportFields.ANNEEV_XX, x => x.Year),
					(PapportFields.CODTIE_TI, x => x.Harvester),
					(PapportFields.SDIDEN_PP, x => x.Identifier));

				await ConstraintConditionAsync<papport>(context, "les apports",
					(PapportFields.ANNEEV_XX, x => x.Year),
					(PapportFields.CODTIE_TI, x => x.Harvester),
					(PapportFields.SCIDEN_PP, x => x.Identifier));
			});
		}

		#endregion Validation
		#region Reading

		/// <summary>
		/// Returns the list of the surfaces for the provided criteria.
		/// </summary>
		/// <param name="year">Campaign year.</param>
		/// <param name="company">Company code.</param>
		/// <param name="harvester">Harvester code.</param>
		/// <returns>The list of the surfaces.</returns>
		public async Task<IList<SurfaceInfo>?> GetAll(string year, string? company = null, string? harvester = null)
		{
			// The user context serves both the explicit company access check and the rights lookup
			// when no company is given.
			UserContext userContext = UserHelper.CreateUserContext(LoginValidation.GetCurrentUser());

			if (!string.IsNullOrEmpty(company))
			{
				await DataAccessGuard.CheckCompanyAccess((IDalApports)dal, userContext, company);
			}

			FindOptions options = new FindOptions();
			options.AddCriterion(Criteria.Equals(PsurfacFields.ANNEEV_XX, year));

			// Without a company, the query is limited to the companies the user is authorized for,
			// unless the user has rights on all companies.
			if (string.IsNullOrEmpty(company))
			{
				EntityRights userRights = new EntityRights(dal.Dal, userContext);

				if (!await userRights.HasAllCompanies())
				{
					IList<string> companies = await userRights.GetAuthorizedCompanies();

					// With an empty authorized list no surface can match, so null is returned
					// without querying. Callers must treat null as an empty result.
					if (companies != null && companies.Count == 0)
					{
						// No more result needed
						return null;
					}
					else
					{
						options.AddCriterion(Criteria.In(PsurfacFields.CODSOC_SO, companies));
					}
				}
			}
			else
			{
				options.AddCriterion(Criteria.Equals(PsurfacFields.CODSOC_SO, company));
			}

			if (!string.IsNullOrEmpty(harvester))
			{
				options.AddCriterion(Criteria.Equals(PsurfacFields.CODTIE_TI, harvester));
			}

			// Calls the base overload, which runs the query with the criteria built above.
			return await GetAll(options);
		}

		#endregion Reading
		#region Other

		/// <summary>
		/// Derives the computed fields from the sharing mode; if that mode is unknown, the fields
		/// are left unchanged for the validator to reject. Only property types of sharing type 2
		/// split the area. Otherwise part and harvest area both copy the total, so a total of 3.5
		/// gives 3.5 for each.
		/// </summary>
		private async Task CompleteSurfaceInformations(SurfaceInfo newObject)
		{
			var sharingModeManager = ManagerFactory.GetManager<ISharingModeManager>();

			pmexplo modePartage = sharingModeManager.GetByCode(dal.Dal, new SharingModePk()
			{
				Code = newObject.Exploitation.SharingMode
			});

			// A missing or unknown sharing mode is refused by the validator, which runs next.
			if (modePartage == null)
			{
				return;
			}

			SharingModeInfo sharingMode = MapperFacade.Map<pmexplo, SharingModeInfo>(modePartage);

			var propertyTypeManager = ManagerFactory.GetManager<IPropertyTypeManager>();

			pfairev typePtg = propertyTypeManager.GetByCode(dal.Dal, new PropertyTypePk()
			{
				Code = modePartage.CODFVA_FV
			});

			if (typePtg.TYPPTG_FV == 2)
			{
				SharingModeHelper helper = new SharingModeHelper();
				// The helper works in decimal, so the total area is converted in and the result
				// converted back to double. HarvestArea is not set in this branch.
				newObject.PartArea = (double)helper.GetPartArea((decimal)newObject.TotalArea, sharingMode);
			}
			else
			{
				newObject.PartArea = newObject.TotalArea;
				newObject.HarvestArea = newObject.TotalArea;
			}

			newObject.Exploitation.PropertyMode = modePartage.CODFVA_FV;
			newObject.Exploitation.SharingType = typePtg.TYPPTG_FV;
			newObject.Exploitation.OtherPartSharingMode = modePartage.PTGCOD_MX;
			// The line type comes from the mode's TYPLIG_MX code; the deletion validator relies on
			// it to refuse Bailleur rows.
			newObject.Exploitation.LineType = Id.Common.Tools.EnumHelper.ToEnum<Info.Model.Surfaces.SurfaceLineType>(modePartage.TYPLIG_MX);

			// A missing computation block is created so the duties fields can always be written.
			newObject.Computation ??= new SurfaceDutiesComputation();
			newObject.Computation.DutiesSharingMode = modePartage.DRCODE_MX;

			// The duties third is kept only when the duties sharing mode is the exploitation's own
			// sharing mode; otherwise it is cleared.
			if (newObject.Computation.DutiesSharingMode.Equals(newObject.Exploitation.SharingMode))
			{
				newObject.Computation.DutiesSharingThird = newObject.Exploitation.SharingThird;
			}
			else
			{
				newObject.Computation.DutiesSharingThird = null;
			}

			newObject.Computation.IsGrouped = typePtg.CALCRG_FV;

			var productManager = ManagerFactory.GetManager<IProductManager>();

			pprorec? product = await productManager.GetByCode(dal.Dal, new ProductPk()
			{
				Code = newObject.HarvestProduct
			}).GetObjectAsync();

			// The product family stays null when the harvest product code matches no product.
			newObject.HarvestProductFamily = product?.CODFAM_FD;
		}

		/// <summary>
		/// On update, the mirrored row of the previous sharing third is deleted first and kept in
		/// memory. This way its external references and quantities can be carried over to the new
		/// mirrored row.
		/// </summary>
		private async Task CreateOtherPart(SurfaceInfo existingObject, psurfac raw, UpdateContext? updateContext)
		{
			ISurfaceManager surfaceManager = ManagerFactory.GetManager<ISurfaceManager>();

			// Delete the old part of the previous sharing third
			psurfac? oldPartSurface = null;

			if (updateContext != null)
			{
				SurfaceInfo previousObject = updateContext.PreviousObject;

				if (!string.IsNullOrEmpty(previousObject.Exploitation.SharingThird))
				{
					oldPartSurface = surfaceManager.GetByCode(dal.Dal, new SurfacePk()
					{
						Year = previousObject.Year,
						Harvester = previousObject.Exploitation.SharingThird,
						Identifier = previousObject.Identifier
					});

					if (oldPartSurface != null)
					{
						await surfaceManager.DeleteAsync(dal.Dal, oldPartSurface);
					}
				}
			}

			if (!string.IsNullOrEmpty(existingObject.Exploitation.SharingThird))
			{
				var sharingModeManager = ManagerFactory.GetManager<ISharingModeManager>();

				pmexplo otherSharingMode = await sharingModeManager.GetByCode(dal.Dal, new SharingModePk()
				{
					Code = existingObject.Exploitation.OtherPartSharingMode
				}).GetObjectAsync();

				var propertyTypeManager = ManagerFactory.GetManager<IPropertyTypeManager>();

				await propertyTypeManager.GetByCode(dal.Dal, new PropertyTypePk()
				{
					Code = otherSharingMode.CODFVA_FV
				}).GetObjectAsync();

				// Cloning the saved row keeps every other column, including year and identifier,
				// equal to the main row.
				psurfac thirdPart = (psurfac)raw.Clone();
				thirdPart.CODFVA_FV = otherSharingMode.CODFVA_FV;
				thirdPart.CODMEX_MX = otherSharingMode.CODMEX_MX;
				thirdPart.PTGMEX_MX = otherSharingMode.PTGCOD_MX;
				thirdPart.DRCODE_MX = otherSharingMode.DRCODE_MX;
				// The third receives the rest of the total, rounded to four decimals; a total of
				// 10 with a part of 6.25 gives 3.75.
				thirdPart.SURFCO_SU = Math.Round(existingObject.TotalArea - existingObject.PartArea, 4);
				thirdPart.SURFEX_SU = 0;

				(thirdPart.CODTIE_TI, thirdPart.TIEEXB_SU) = (thirdPart.TIEEXB_SU, thirdPart.CODTIE_TI);

				// After the tuple swap, the row is keyed by the sharing third, and TIEEXB_SU holds
				// the main harvester. That harvester becomes the duties third only when the row's
				// own mode matches its duties mode.
				if (thirdPart.CODMEX_MX.Equals(thirdPart.DRCODE_MX))
				{
					thirdPart.DRTIER_SU = thirdPart.TIEEXB_SU;
				}
				else
				{
					thirdPart.DRTIER_SU = string.Empty;
				}

				thirdPart.TYPLIG_MX = "B";

				// Copy old values in the new part
				if (oldPartSurface != null)
				{
					thirdPart.REFEXT_SU = oldPartSurface.REFEXT_SU;
					thirdPart.REFEX2_SU = oldPartSurface.REFEX2_SU;
					thirdPart.NPCSOC_SU = oldPartSurface.NPCSOC_SU;
					thirdPart.QUANT1_SU = oldPartSurface.QUANT1_SU;
					thirdPart.QUANT2_SU = oldPartSurface.QUANT2_SU;
					thirdPart.QUANT3_SU = oldPartSurface.QUANT3_SU;
					thirdPart.QUANT4_SU = oldPartSurface.QUANT4_SU;
					thirdPart.QUANT5_SU = oldPartSurface.QUANT5_SU;
				}

				await surfaceManager.CreateAsync(dal.Dal, thirdPart);
			}
		}

		/// <summary>
		/// Without a sharing third there is no mirrored row, so nothing is deleted; a mirrored row
		/// that is not found is skipped silently.
		/// </summary>
		private async Task DeleteOtherPart(SurfaceInfo existingObject)
		{
			// There is another part to delete
			if (!string.IsNullOrEmpty(existingObject.Exploitation.SharingThird))
			{
				ISurfaceManager surfaceManager = ManagerFactory.GetManager<ISurfaceManager>();

				psurfac? surfaceRaw = await surfaceManager.GetByCode(dal.Dal, new SurfacePk()
				{
					Year = existingObject.Year,
					Harvester = existingObject.Exploitation.SharingThird,
					Identifier = existingObject.Identifier
				}).GetObjectAsync();

				if (surfaceRaw != null)
				{
					await surfaceManager.DeleteAsync(dal.Dal, surfaceRaw);
				}
			}
		}

		private async Task UpdateHarvesterData(string year, string company, IList<string> harvesters)
		{
			// An empty list returns without touching indicators or sums.
			if (harvesters?.Count == 0)
			{
				return;
			}

			IHarvesterIndicatorManager harvesterIndicatorManager = ManagerFactory.GetManager<IHarvesterIndicatorManager>();

			FindOptions options = new FindOptions();

			// Flag the indicators of the harvesters for the campaign
			options.AddCriterion(Criteria.Equals(PindlivFields.ANNEEV_XX, year));

			// Only indicators of the given year whose LIVREU_XX is one of the harvesters are
			// selected.
			options.AddCriterion(Criteria.In(PindlivFields.LIVREU_XX, harvesters));

			IList<pindliv> harvesterIndicators = harvesterIndicatorManager.GetAll(dal.Dal, options);

			foreach (pindliv harvesterIndicator in harvesterIndicators)
			{
				// Every matching indicator is flagged, and all of them are written back in a
				// single UpdateAllAsync call.
				harvesterIndicator.SURFMD_IL = true;
			}

			await harvesterIndicatorManager.UpdateAllAsync(dal.Dal, harvesterIndicators);

			SurfacesCumulativeHelper helper = new SurfacesCumulativeHelper((IDalApports)dal);

			// The cumulative surfaces are recomputed afterward for the same year, company and
			// harvesters.
			await helper.ComputeSumUp(year, company, harvesters);
		}

		#endregion Other
	}
}
