/*
 * Computes weight totals for weighing palettes from the rows that CreateQueryable yields for the
 * given options. GetWeighingSituation sums those rows into a single Weights value.
 * GetWeighingBreaks joins palette lines to their weighing bills and groups them by caller-chosen
 * break criteria. It builds Dynamic LINQ text through two helpers that must stay in step: the
 * group-by helper names each key, and the select helper reads those same keys back as Break0,
 * Break1 and so on.
 */
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Weighing
{
    public class WeighingPaletteManager
        : AbstractManager<pbprapp, uint>, IWeighingPaletteManager
    {
        /// <summary>
        /// A null palette yields key 0 rather than throwing.
        /// </summary>
        public override uint GetKey(pbprapp obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        public async Task<Weights> GetWeighingSituation(ILanteNiaDal dal, Id.Common.Query.FindOptions options)
        {
            IEfDal efDal = (IEfDal)dal;

            var results =
                from palette in CreateQueryable(dal, options)
                where palette.TRCNSU_BP == 0 && ("B".Equals(palette.NUMERO_BP.Substring(0, 1)) || "#".Equals(palette.NUMERO_BP.Substring(0, 1)))
                group palette by "" into grouping
                select new Weights()
                {
                    GrossWeight = (decimal)grouping.Sum(x => x.PDSBRT_BP),
                    NetWeight = (decimal)grouping.Sum(x => x.PDSNET_BP),
                    CreatesCount = grouping.Sum(x => x.NBRCAI_BP),
                    PalettesCount = grouping.Sum(x => x.NBRPAL_BP),
                };

            // When no row passes the filter there is no group, and the default value comes back
            // instead of zero totals.
            return await results.FirstOrDefaultAsync();
        }

        public async Task<IList<PaletteBreaks>> GetWeighingBreaks(ILanteNiaDal dal, Id.Common.Query.FindOptions paletteOptions,
            IList<WeighingPaletteBreakCriterion> breaks)
        {
            // An empty list would give "new()" as the group key and a select that starts with a
            // comma, so it is rejected up front.
            if ((breaks == null) || (breaks.Count == 0))
                throw new System.ArgumentException("There must be at least one break");

            IEfDal efDal = (IEfDal)dal;

            var plrepqs = CreateQueryable(dal, paletteOptions);
            var pespqs = efDal.Context.Set<pbpesee>();
            // Only rows with TRCNSU_BP equal to 0 and NUMERO_BP not starting with "C" are weighed.
            // This differs from the B/# prefix test in GetWeighingSituation.
            var palpesqs = plrepqs.Where(rapp => rapp.TRCNSU_BP == 0 && !rapp.NUMERO_BP.StartsWith("C"));
            var groupByDynamicLinq = "new({0})";
            groupByDynamicLinq = string.Format(groupByDynamicLinq, GetWeighingGroupByBreaks(breaks));
            // NBRCAI_BP and NBRPAL_BP go through Convert.ToInt32 before summing, so Crates and
            // Palettes come back as int and are cast to uint below.
            var selectDynamicLinq = "new({0}, sum(line.PDSBRT_BP) as GrossWeight, sum(line.PDSNET_BP) as NetWeight"
                + ", sum(Convert.ToInt32(line.NBRCAI_BP)) as Crates, sum(Convert.ToInt32(line.NBRPAL_BP)) as Palettes)";
            selectDynamicLinq = string.Format(selectDynamicLinq, GetWeighingSelectBreaks(breaks));

            // The join uses the year, counter and number triple, so each palette line is paired
            // with its weighing bill and bill.LIVREU_XX is available as a break.
            var results = palpesqs
                .Join(pespqs, line => new { line.ANNEEV_XX, line.CNTPES_XX, line.NUMERO_BP },
                    bill => new { bill.ANNEEV_XX, bill.CNTPES_XX, bill.NUMERO_BP }, (line, bill) => new { line, bill })
                .GroupBy(groupByDynamicLinq, "it")
                .Select(selectDynamicLinq);

            var items = new List<PaletteBreaks>();

            var nb = breaks.Count;
            // For example, breaks [Client, Zipcode] group by "new(bill.LIVREU_XX, line.CODCEP_CE
            // as CEPPES_XX)". They then select "it.Key.LIVREU_XX as Break0, it.Key.CEPPES_XX as
            // Break1" next to the four sums.
            var dynamicResults = await results.ToDynamicListAsync();
            foreach (dynamic drow in dynamicResults)
            {
                PaletteBreaks criterions = new PaletteBreaks();

                criterions.GrossWeight = (decimal)drow.GrossWeight;
                criterions.NetWeight = (decimal)drow.NetWeight;
                criterions.Crates = (uint)drow.Crates;
                criterions.Palettes = (uint)drow.Palettes;

                criterions.Breaks = new string[nb];
                for (int i = 0; i < nb; i++)
                    criterions.Breaks[i] = (string)drow["Break" + i];

                items.Add(criterions);
            }

            return items;
        }

        /// <summary>
        /// Builds the comma-separated key list for the group-by. Each criterion adds one key, in
        /// list order.
        /// </summary>
        private string GetWeighingGroupByBreaks(IList<WeighingPaletteBreakCriterion> breaks)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            string maybeComma = string.Empty;
            if (breaks != null)
            {
                for (int i = 0; i < breaks.Count; i++)
                {
                    switch (breaks[i])
                    {
                        case WeighingPaletteBreakCriterion.Client:
                            builder.Append(maybeComma).Append("bill.LIVREU_XX");
                            break;
                        case WeighingPaletteBreakCriterion.Zipcode:
                            // The zip code is renamed CEPPES_XX, and that is the name
                            // GetWeighingSelectBreaks reads back from the key.
                            builder.Append(maybeComma).Append("line.CODCEP_CE as CEPPES_XX");
                            break;
                        case WeighingPaletteBreakCriterion.PaletteIdentifier:
                        case WeighingPaletteBreakCriterion.Type:
                            builder.Append(maybeComma).Append("line.IDTPAL_MP");
                            break;
                    }
                    // The separator is set after the first pass, so only later keys are preceded
                    // by ", ".
                    maybeComma = ", ";
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Mirrors GetWeighingGroupByBreaks case by case, reading each key from it.Key under the
        /// same names.
        /// </summary>
        private string GetWeighingSelectBreaks(IList<WeighingPaletteBreakCriterion> breaks)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            string maybeComma = string.Empty;
            if (breaks != null)
            {
                for (int i = 0; i < breaks.Count; i++)
                {
                    switch (breaks[i])
                    {
                        case WeighingPaletteBreakCriterion.Client:
                            builder.Append(maybeComma).Append("it.Key.LIVREU_XX");
                            break;
                        case WeighingPaletteBreakCriterion.Zipcode:
                            builder.Append(maybeComma).Append("it.Key.CEPPES_XX");
                            break;
                        case WeighingPaletteBreakCriterion.PaletteIdentifier:
                        case WeighingPaletteBreakCriterion.Type:
                            builder.Append(maybeComma).Append("it.Key.IDTPAL_MP");
                            break;
                    }
                    // The alias Break plus the index is what GetWeighingBreaks looks up to fill
                    // Breaks.
                    builder.Append(" as Break").Append(i);
                    maybeComma = ", ";
                }
            }
            return builder.ToString();
        }

    }
}
