/*
 * Decides whether a wine tank may be used for a product while stock in it is reserved. IsReserved
 * looks for inventory detail rows of type "D" with a positive volume for the tank and product.
 * IsUsable and CheckUsability build on it using the PAR_RESMVT parameter, the caller's
 * otherOperations flag and the CFIGEE_IV flag of the first matching row. CheckUsability also
 * records the outcome in a ValidationResult, listing reserved volumes per inventory header through
 * GetReservedVolume. IsInMixingProjects separately checks for open mixing project lines when that
 * module is enabled.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Query.Criteria;

using BriroDor.Base;
using Id.Common.Query;
using Id.Common.Query.Sort;
using Id.Common.Mapping;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Security;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities.Manager.MixingProjects;

namespace Id.Cuverie.Info.Business.WineTank {
	public class WineTankStatusProvider {
		/// <summary>
		/// Shared by every method: dal.Dal is passed to the managers for queries and dal.Tenant
		/// selects the module set.
		/// </summary>
		private IDalCuverie dal;

		public WineTankStatusProvider(
			IDalCuverie dal
			) {
			this.dal = dal;

		}

		/// <summary>
		/// True as soon as one row matches; tank and product are compared for equality, so both
		/// must match.
		/// </summary>
		public async Task<bool> IsReserved(string wineTank,
			string product
			) {
			FindOptions options = new FindOptions();
			options.AddCriterion(Criteria.Equals(InventdFields.CODCUV_CU, wineTank));
			options.AddCriterion(Criteria.Equals(InventdFields.CODPRO_PR, product));
			options.AddCriterion(Criteria.Equals(InventdFields.TYPINV_IV, "D"));
			options.AddCriterion(Criteria.Greater(InventdFields.VOLUME_IV, 0));

			return await ManagerFactory.GetManager<ITankInventoryDetailManager>().CheckIfExistsAsync(dal.Dal, options, default);
		}

		public async Task<bool> IsUsable(string wineTank,
			string product,
			bool otherOperations
			) {
			// Starts as true, so a tank with no reservation is usable without any parameter being
			// read.
			bool res = true;

			if (await IsReserved(wineTank, product)) {
				bool ctrlVolume = await new ParametersHelper(dal.Dal).GetBoolParameter("PAR_RESMVT");
				// With PAR_RESMVT set, a reserved tank is refused whatever otherOperations says;
				// otherwise it stays usable only when otherOperations is true.
				res = !ctrlVolume && otherOperations;
				if (res) {
					FindOptions options = new FindOptions();
					options.AddCriterion(Criteria.Equals(InventdFields.CODCUV_CU, wineTank));
					options.AddCriterion(Criteria.Equals(InventdFields.CODPRO_PR, product));
					options.AddCriterion(Criteria.Equals(InventdFields.TYPINV_IV, "D"));
					options.AddCriterion(Criteria.Greater(InventdFields.VOLUME_IV, 0));

					// Only the first matching row is read, so when several reservations exist,
					// just one CFIGEE_IV flag decides.
					inventd inventd = await ManagerFactory.GetManager<ITankInventoryDetailManager>().GetQuery(dal.Dal, options).FirstOrDefaultAsync();

					// A CFIGEE_IV value that maps to true turns the result to false; with no row,
					// the result stays as set above.
					if (inventd != null)
						res = !MappingTools.StringToBool(inventd.CFIGEE_IV);
				}
			}

			return res;
		}

		public async Task<bool> CheckUsability(ValidationResult validation, string wineTank, string product, bool otherOperations) {
			bool res = true;

			if (await IsReserved(wineTank, product)) {
				UserContext ctx = UserHelper.CreateUserContext();

				ParametersHelper parameters = new ParametersHelper(dal.Dal);
				// The volume list is built when PAR_RESMSG is set or the user is at User level.
				bool showMessage = await parameters.GetBoolParameter("PAR_RESMSG") || ctx.Level == UserLevel.User;

				StringBuilder sb = new StringBuilder();
				if (showMessage) {
					FindOptions options0 = new FindOptions();
					options0.AddCriterion(Criteria.Equals(InventeFields.TYPINV_IV, "D"));
					options0.AddToOrderBy(new SortInstruction(InventeFields.CODINV_IV));

					var inventories = await ManagerFactory.GetManager<ITankInventoryHeaderManager>().GetAllAsync(dal.Dal, options0);
					foreach(var inv in inventories) {
						// The volume is taken per inventory for the tank alone, without the
						// product filter; inventories with zero volume are left out of the list.
						decimal vol = await GetReservedVolume(wineTank, "D", inv.CODINV_IV);
						if (vol > 0)
							sb.Append(vol.ToString("0.00S")).Append(" HL ").Append(inv.LIBINV_IV).Append(Environment.NewLine);
					}
				}


				bool bonCtrlVolumeMixingProject = await parameters.GetBoolParameter("PAR_RESMVT");
				// The same rule as in IsUsable, so both methods give the same answer for the same
				// data.
				res = !bonCtrlVolumeMixingProject && otherOperations;
				if (res) {
					FindOptions options = new FindOptions();
					options.AddCriterion(Criteria.Equals(InventdFields.CODCUV_CU, wineTank));
					options.AddCriterion(Criteria.Equals(InventdFields.CODPRO_PR, product));
					options.AddCriterion(Criteria.Equals(InventdFields.TYPINV_IV, "D"));
					options.AddCriterion(Criteria.Greater(InventdFields.VOLUME_IV, 0));

					inventd inventd = await ManagerFactory.GetManager<ITankInventoryDetailManager>().GetQuery(dal.Dal, options).FirstOrDefaultAsync();

					if (inventd != null)
						res = !MappingTools.StringToBool(inventd.CFIGEE_IV);
				}

				// A refusal adds an error that includes the list. A usable tank adds only a
				// warning, and only when the list is not empty, so with messages off nothing is
				// recorded.
				if (!res) {
					validation.AddFailure(new ValidationFailure("La cuve est réservée " + Environment.NewLine + sb.ToString() + Environment.NewLine + "L'utilisation de cette cuve n'est pas autorisée"));
				}
				else if (sb.Length > 0) {
					validation.AddFailure(new ValidationFailure("La cuve est réservée " + Environment.NewLine + sb.ToString(), FailureLevel.Warning));
				}
			}

			return res;
		}

		public async Task<decimal> GetReservedVolume(string wineTank, string type, string inventoryCode = null) {
			return await ManagerFactory.GetManager<ITankInventoryDetailManager>().GetVolume(dal.Dal, wineTank, type, inventoryCode);
		}

		public async Task<bool> IsInMixingProjects(string wineTank) {
			var modules = await ModulesManager.GetInstance(dal.Tenant);

			// When the module is off, false is returned without querying.
			if (modules.Modules.MixingProjects) {
				FindOptions options = new FindOptions();
				options.AddCriterion(Criteria.Equals(MixtiondFields.CODCUV_CU, wineTank));
				// Only lines whose LMXTRM_XD differs from the string for true are counted.
				options.AddCriterion(Criteria.Different(MixtiondFields.LMXTRM_XD, MappingTools.BoolToString(true)));


				if (await ManagerFactory.GetManager<IMixingProjectDetailManager>().CheckIfExistsAsync(dal.Dal, options)) {
					return true;
				}
			}

			return false;
		}
	}
}
