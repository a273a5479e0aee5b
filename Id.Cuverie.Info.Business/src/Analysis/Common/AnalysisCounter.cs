/*
 * Issues per-type, per-year identifiers from a counter kept in a parameter row whose key joins the
 * type and year. The row is read through a locked query. The first call creates the row with value
 * 1, and later calls add one and save it. The result is the stored counter appended to the type
 * and year.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Analysis.Common;

public class AnalysisCounter {
	private IDalCuverie dal;

	public AnalysisCounter(IDalCuverie dal) {
		this.dal = dal;
	}

	public async Task<string> GetNextId(string type, string year) {
		string key = $"CPT_E{type}{year}";

		//we get or create the paramcat if we get lock
		IParamcatManager dalmanager = ManagerFactory.GetManager<IParamcatManager>();
		SingleQuery<paramcat> query = dalmanager.GetByCode(dal.Dal, new ParamcatPk { Param = key, Index = "01" }).Lock();

		// read and update atomically
		paramcat? prm = await query.GetObjectAsync();
		if (prm == null) {
			prm = new paramcat() {
				TYPCAT_PC = key,
				LIBCAT_PC = $"Compteur échantillons {year}",
				NUMERO_PC = "01",
				LCOMBO_PC = "01",
				VAMONE_PC = 1,
			};
			await dalmanager.CreateAsync(dal.Dal, prm, FlushMode.Default);
		} else {
			prm.VAMONE_PC += 1;
			await dalmanager.UpdateAsync(dal.Dal, prm, FlushMode.Default);
		}

		// The counter is padded to five digits, so type "X", year "24" and counter 7 give
		// "X2400007". Values above 99999 print wider.
		return $"{type}{year}{prm.VAMONE_PC:00000}";
	}
}
