/*
 * Fills each vineyard's DonneesCepage list with its grape variety rows, read through the vineyard
 * grape manager.
 */
using System.Collections.Generic;
using Id.Common.Collections;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Base;

namespace Id.Cuverie.Info.Business.Vineyard
{
	public class VineyardHandler(ILanteNiaDal dal)
	{
		private ILanteNiaDal dal { get; set; } = dal;

		public async Task RetrieveDetails(IList<VineyardInfo> vineyards)
		{
			// Codes must be unique and non-null or ToDictionary throws; the map lets each returned
			// row find its vineyard.
			IDictionary<string, VineyardInfo> vineyardMap = vineyards.ToDictionary(v => v.Code, v => v);

			IVineyardGrapeManager manager = ManagerFactory.GetManager<IVineyardGrapeManager>();
			// Codes are sent in the groups produced by ChunkBy(100), with one IN query per group.
			foreach (IList<string> keysGroup in vineyardMap.Keys.ChunkBy(100))
			{
				FindOptions options = new FindOptions();
				options.AddCriterion(Criteria.In("CODCRU_CR", keysGroup));
				IList<crucep> cruceps = await manager.GetAllAsync(dal, options);

				foreach (crucep current in cruceps)
				{
					VineyardInfo parcel = vineyardMap[current.CODCRU_CR];

					// Rows are added to any list already present, and a vineyard with no rows
					// keeps its previous value, null included.
					parcel.DonneesCepage ??= new List<VineyardGrapeVarietyInfo>();
					parcel.DonneesCepage.Add(new VineyardGrapeVarietyInfo()
					{
						Cepage = current.CODCEP_CE,
						PourcentageEchelleCru = (int)current.PRCECH_CC,
						Revendication = current.CODREV_RV,
						CruPur = current.CRUPUR_CC.StringToBool(),
						FamilleCru = current.CODFCR_FC
					});
				}
			}
		}

	}
}
