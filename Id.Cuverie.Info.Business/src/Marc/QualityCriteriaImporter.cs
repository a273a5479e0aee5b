/*
 * Keeps the stored critrm rows for marcs in step with imported data. Each marc is identified by
 * year, press code and marc number. Add always deletes a marc's existing rows before creating the
 * new ones, so a call replaces rather than appends. Marc numbers have their leading zeros stripped
 * on both paths so that deletions match created rows.
 */
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using static Id.Common.Query.Criteria.Criteria;

namespace Id.Cuverie.Info.Business.Marc
{
    public class QualityCriteriaImporter
    {
        private ILanteNiaDal dal;

        public QualityCriteriaImporter(ILanteNiaDal dal)
            => this.dal = dal;

        /// <summary>
        /// Wraps the single identifier in a list so that deletion goes through one code path.
        /// </summary>
        public async Task Remove(MarcIdentifierInfo identifier)
        {
            IList<MarcIdentifierInfo> o = new List<MarcIdentifierInfo>();
            o.Add(identifier);

            await Remove(o);
        }

        /// <summary>
        /// Builds one AND of year, press and marc number per identifier, then ORs them so a single
        /// DeleteAllAsync call removes rows for every marc.
        /// </summary>
        public async Task Remove(IList<MarcIdentifierInfo> identifiers)
        {
            IList<IQueryCriterion> criteria = new List<IQueryCriterion>();

            foreach (MarcIdentifierInfo ident in identifiers)
            {
                // Leading zeros are dropped to match the stored form, so "000123" is looked up as
                // "123".
                String marc = ident.MarcNumber.TrimStart('0');
                criteria.Add(And(
                    Criteria.Equals("ANNEEV_PL", ident.Year),
                    Criteria.Equals("CODTIE_TI", ident.Press),
                    Criteria.Equals("NOMARC_MC", marc)
                ));
            }

            // With no identifiers, the method returns before any delete is issued.
            if (criteria.Count == 0)
                return;

            FindOptions options = new();
            // A lone criterion is added directly instead of wrapped in an OR of one.
            if (criteria.Count > 1)
                options.AddCriterion(Or(criteria));
            else
                options.AddCriterion(criteria[0]);

            await ManagerFactory.GetManager<IMarcQualityCriteriaManager>().DeleteAllAsync(dal, options);
        }

        public async Task Add(MarcIdentifierInfo ident, IList<MarcQualityCriteriaInfo> criteria)
        {
            // This deletion runs even when criteria is null or empty, so Add with no criteria just
            // clears the marc's existing rows.
            await Remove(ident);

            if (criteria == null || criteria.Count == 0)
                return;

            IList<critrm> list = new List<critrm>();
            foreach (MarcQualityCriteriaInfo info in criteria)
            {
                // Same zero trimming as Remove, so rows created here are found by a later Remove.
                String marc = ident.MarcNumber.TrimStart('0');
                list.Add(new critrm
                {
                    ANNEEV_PL = ident.Year,
                    CODTIE_TI = ident.Press,
                    NOMARC_MC = marc,
                    CCRITR_QC = info.Criterion,
                    VCRITR_QC = info.Value
                });
            }

            // All new rows are created in one call.
            await ManagerFactory.GetManager<IMarcQualityCriteriaManager>().CreateAllAsync(dal, list);
        }
    }
}
