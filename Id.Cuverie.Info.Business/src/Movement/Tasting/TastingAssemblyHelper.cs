using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Tasting;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.Common;
using BriroDor.Base;
using BriroDor.Mapping;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Movement.Tasting
{
    /// <summary>
    /// Helper for tasting assemblies.
    /// </summary>
    public class TastingAssemblyHelper
    {

        /// <summary>
        /// The dall used to access data.
        /// </summary>
        private readonly IDalCuverie dal;

        /// <summary>
        /// The year.
        /// </summary>
        private readonly string year;

        /// <summary>
        /// Instantiates a new <see cref="TastingAssemblyHelper"/>
        /// </summary>
        /// <param name="dal">The data access object.</param>
        /// <param name="year">The year.</param>
        public TastingAssemblyHelper(IDalCuverie dal, string year)
        {
            this.dal = dal;
            this.year = year;
        }

        /// <summary>
        /// Gets product volumes in pumped and routed transfer operations.
        /// </summary>
        /// <param name="tank">The code of tank.</param>
        /// <param name="product">The code of product.</param>
        /// <returns>Pumped and not pumped volume.</returns>
        public async Task<(decimal Pumped, decimal MissingToPump)> GetVolume(string tank, string product)
        {
            // The affectations are filtered by year, tank and product together, so each call
            // covers one tank and product for the helper's year.
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals(YasstabFields.ANNEEC_XX, year));
            options.AddCriterion(Criteria.Equals(YasstabFields.CODCUV_CU, tank));
            options.AddCriterion(Criteria.Equals(YasstabFields.CODPRO_PR, product));

            var productTank = await ManagerFactory.GetManager<IAssemblyAffectationManager>().GetAllAsync(dal.Dal, options);
            (decimal, decimal) result = (decimal.Zero, decimal.Zero);
            foreach (yasstab productTankElem in productTank)
            {
                // Each affectation counts in exactly one of the two sums, according to its pumped
                // flag.
                if (MappingTools.StringToBool(productTankElem.POMPEE_YT))
                {
                    // Item1 sums pumped volumes: pumped rows of 100 and 50 give 150.
                    result.Item1 += (decimal)productTankElem.VOLUME_YT;
                }
                else
                {
                    // Item2 sums volumes not yet pumped.
                    result.Item2 += (decimal)productTankElem.VOLUME_YT;
                }
            }
            // With no matching affectation both sums are zero.
            return result;
        }
    }
}
