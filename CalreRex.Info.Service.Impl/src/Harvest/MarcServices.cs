/*
 * Serves read-only HTTP lookups of marc records through the injected data access object. The
 * lookups are one record by year, centre and number, every record of a year and centre, and a
 * per-date volume-weighted degree for a year across several centres. The first two go through a
 * reading helper that returns MarcInfo objects. The degree query asks the marc manager for a
 * query, groups and sums it by date, then computes the averages in memory. The data context is
 * read as dal.Dal on every call.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Common;
using CalreRex.Data.Entities.Manager.Harvest.Marc;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Harvest.Marc;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Mapping.Harvest;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Service.Harvest;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Harvest
{
    /// <summary>
    /// Services de consultation MARC.
    /// </summary>
    [ApiController]
    [Route("MarcServices")]
    [ApiExplorerSettings(GroupName = "Harvest") ]
    public class MarcServices : ControllerBase,IMarcServices
    {
        /// <summary>
        /// Generic reading helper created in the constructor and shared by Get and GetAll, which
        /// hand it dal.Dal on each call.
        /// </summary>
        private ReadingServiceHelper<MarcInfo, ppmarcs, uint> serviceHelper;
        private IDalApports dal;

        public MarcServices(IDalApports dal)
        {
            this.dal = dal;
            this.serviceHelper = new ReadingServiceHelper<MarcInfo, ppmarcs, uint>();
        }

        [HttpGet]
        [Route("{annee}/{centre}/{numero}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<MarcInfo?> Get(string annee, string centre, string numero)
        {
            var info = await serviceHelper.GetByCode(dal.Dal, new MarcKey() { Year = annee, Center = centre, Number = numero });
            // A missing record becomes a DataNotFoundException instead of a null result, so a
            // successful call never returns null despite the nullable return type.
            if (info == null)
            {
                throw new DataNotFoundException();
            }
            return info;
        }

        [HttpGet]
        [Route("{annee}/{centre}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<MarcInfo>> GetAll(string annee, string centre)
        {
            var options = new FindOptions();
            // Year and centre must both match exactly, and the records are then ordered by
            // NOMARC_MA.
            options.AddCriterion(Criteria.And(new[] { Criteria.Equals("ANNEEV_XX", annee), Criteria.Equals("CODCEN_CN", centre) }));
            options.AddToOrderBy([new SortInstruction("NOMARC_MA")]);
            return await serviceHelper.GetAllWithOptions(dal.Dal, options);
        }

        /// <summary>
        /// Per-date aggregate of the degree query. Date keeps the raw DATFIN_MA string, Volume is
        /// the summed volume, and DegreVolume is the summed volume times degree, which is the
        /// numerator of the weighted average.
        /// </summary>
        private class MarcData
        {
            public string Date { get; set; }
            public double Volume { get; set; }
            public double DegreVolume { get; set; }
        }

        /// <summary>
        /// Fonction dédié à retourner les dégrés de fin de marcs des types mixte fruitier et bio
        /// Recupere les marcs de type M* et calcul les degres de fin
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        [HttpGet]
        [Route("degres/{annee}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IDictionary<DateTime, double>> GetAverageDegrees(string annee, [FromQuery] string[] centre)
        {
            // An absent or empty centre list from the query string is rejected with
            // ArgumentException before any query is built.
            if (centre == null || centre.Length == 0)
            {
                throw new ArgumentException("Missing centres argument");
            }

            var lvOptions = new FindOptions();
            // Rows are restricted to the year, to any of the requested centres, to NOMARC_MA
            // values beginning with "M" and to ETATMA_MA equal to "D".
            lvOptions.AddCriterion(Criteria.And([Criteria.Equals("ANNEEV_XX", annee), Criteria.In("CODCEN_CN", centre)]));
            lvOptions.AddCriterion(Criteria.StartsWith("NOMARC_MA", "M"));
            lvOptions.AddCriterion(Criteria.Equals("ETATMA_MA", "D"));

            // Grouping by the DATFIN_MA string yields one MarcData per distinct date string and
            // therefore one dictionary entry below.
            var lList = await ManagerFactory.GetManager<IMarcManager>().GetQuery(dal.Dal, lvOptions)
                .GroupBy(m => new { m.DATFIN_MA })
                .Select(g => new MarcData()
                {
                    Date = g.Key.DATFIN_MA,
                    Volume = g.Sum(m => m.VOLMAR_MA),
                    DegreVolume = g.Sum(m => m.VOLMAR_MA * m.DEGREM_MA)
                }).ToListAsync();

            var liResult = new Dictionary<DateTime, double>();

            foreach (var lData in lList)
            {
                var ldVal = 0.0;
                // The average is DegreVolume / Volume rounded to two decimals: volumes 100 and 300
                // at degrees 10 and 12 give (1000 + 3600) / 400 = 11.5. A date whose total volume
                // is zero or negative yields 0 and skips the division.
                if (lData.Volume > 0)
                    ldVal = Math.Round(lData.DegreVolume / lData.Volume, 2);
                // The key is the group's date string converted by StringToDate, with its nullable
                // result unwrapped.
                liResult.Add(lData.Date.StringToDate()!.Value, ldVal);
            }

            return liResult;
        }
    }
}
