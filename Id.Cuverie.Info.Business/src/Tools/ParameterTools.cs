/*
 * Reads tasting period bounds from paramcat parameters through the dal given to the constructor.
 * The VCP_DEGPD1..3 codes hold the starts and VCP_DEGPF1..3 the ends, all with value "01".
 * GetPeriodByDate returns the number of the inclusive interval that holds a date, or "".
 * GetPeriodMaxYear cuts the year from one period's end bound.
 */
using Id.Common.Tools;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Tools
{
	public class ParameterTools(ILanteNiaDal dal)
	{
		private ILanteNiaDal dal { get; set; } = dal;

		// determine the valid date period from paramcat date intervals
		public async Task<string> GetPeriodByDate(string date)
		{
			string period = "";

			int dateInt = 0;
			// An unparsable or null date leaves 0, which lies only in a period whose start is 0 or
			// below and whose end is 0 or above, such as one with both parameters missing.
			int.TryParse(date, out dateInt);

			IParamcatManager paramcatManager = BriroDor.Base.ManagerFactory.GetManager<IParamcatManager>();

			int period1StartDate;
			paramcat starting1 = await paramcatManager.GetParam(dal, "VCP_DEGPD1", "01");
			// A missing parameter or non-numeric text gives a bound of 0. The integer comparison
			// follows date order only when all values share one fixed-width, year-first form: for
			// 20240315 with bounds 20240101 to 20240430 the result is "1".
			int.TryParse(starting1?.VATEXT_PC, out period1StartDate);

			int period1EndDate;
			paramcat ending1 = await paramcatManager.GetParam(dal, "VCP_DEGPF1", "01");
			int.TryParse(ending1?.VATEXT_PC, out period1EndDate);

			if (period1StartDate <= dateInt && dateInt <= period1EndDate)
			{
				return "1";
			}
			else
			{
				// Period 2 bounds are read only when period 1 does not match, so the first
				// matching period wins even if intervals overlap.
				int period2StartDate;
				paramcat starting2 = await paramcatManager.GetParam(dal, "VCP_DEGPD2", "01");
				int.TryParse(starting2?.VATEXT_PC, out period2StartDate);

				int period2EndDate;
				paramcat ending2 = await paramcatManager.GetParam(dal, "VCP_DEGPF2", "01");
				int.TryParse(ending2?.VATEXT_PC, out period2EndDate);

				if (period2StartDate <= dateInt && dateInt <= period2EndDate)
				{
					return "2";
				}
				else
				{
					int period3StartDate;
					paramcat starting3 = await paramcatManager.GetParam(dal, "VCP_DEGPD3", "01");
					int.TryParse(starting3?.VATEXT_PC, out period3StartDate);

					int period3EndDate;
					paramcat ending3 = await paramcatManager.GetParam(dal, "VCP_DEGPF3", "01");
					int.TryParse(ending3?.VATEXT_PC, out period3EndDate);

					if (period3StartDate <= dateInt && dateInt <= period3EndDate)
					{
						return "3";
					}
				}
			}

			return period;
		}

		// determine the max year of a period from paramcat dates intervals
		public async Task<string> GetPeriodMaxYear(string period)
		{
			string maxYear = "";

			IParamcatManager paramcatManager = BriroDor.Base.ManagerFactory.GetManager<IParamcatManager>();

			paramcat maxParam = await paramcatManager.GetParam(dal, "VCP_DEGPF" + period, "01");
			if (maxParam is not null && maxParam.VATEXT_PC?.Length >= 4)
			{
				// For an end bound of "20241231" this returns "2024"; a missing parameter or text
				// under four characters leaves the empty string.
				maxYear = maxParam.VATEXT_PC.Substring(0, 4);
			}

			return maxYear;
		}
	}
}
