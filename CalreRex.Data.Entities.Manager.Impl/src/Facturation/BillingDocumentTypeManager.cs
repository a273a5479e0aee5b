/*
 * Looks up ptypcpt document types, either by nature or by code, and builds document number
 * prefixes from them. GetCounterInformations follows a type's reference to the type that holds the
 * counter. It then lists the prefix parts with their positions. GetNextPrefix concatenates those
 * parts in position order from the document's header and invoiced third.
 */
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation
{
    public partial class BillingDocumentTypeManager: AbstractManager<ptypcpt, uint>, IBillingDocumentTypeManager
    {
        public override uint GetKey(ptypcpt? obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }

        /// <summary>
        /// Returns the CODTYP_TC of every type whose NATURE_TC is in the given list.
        /// </summary>
        public async Task<IList<string>> GetTypesForNature(ILanteNiaDal dal, IList<string> natures)
        {
            var efDal = (IEfDal)dal;
            var q = efDal.Context.Set<ptypcpt>()
                .Where(t => natures.Contains(t.NATURE_TC))
                .Select(t => t.CODTYP_TC);
            
            return await q.ToListAsync();
        }
        
        /// <summary>
        /// The code must match an existing type, because CounterInfos is read without a null check.
        /// When CODREF_TC is set, the referenced type's counter information is returned instead.
        /// </summary>
        public async Task<FacturationCounter> GetCounterInformations(ILanteNiaDal dal, string code)
        {
            var efDal = (IEfDal)dal;
            var myType = efDal.Context.Set<ptypcpt>().Where(t => t.CODTYP_TC.Equals(code)).Select(t => t);           
            
            var counter = new FacturationCounter
            {
                CounterInfos = await myType.FirstOrDefaultAsync()
            };

            if (!String.IsNullOrEmpty(counter.CounterInfos.CODREF_TC))
                return await GetCounterInformations(dal, counter.CounterInfos.CODREF_TC);

            // The fixed text goes first with order 0; the company, year and third parts are always
            // added at their stored positions.
            if (!String.IsNullOrEmpty(counter.CounterInfos.TXTFIX_TC))
            {
                counter.CounterPrefixes.Add(
                    new FacturationCounter.CounterPrefix
                    {
                        Order = 0, DataCode = "PFX"
                    });
            }
                
            counter.CounterPrefixes.Add(
                    new FacturationCounter.CounterPrefix
                    {
                        Order = counter.CounterInfos.POSSOC_TC, DataCode = "SOC"
                    });
            
                counter.CounterPrefixes.Add(
                    new FacturationCounter.CounterPrefix
                    {
                        Order = counter.CounterInfos.POSANN_TC, DataCode = "ANN"
                    });                
                counter.CounterPrefixes.Add(
                    new FacturationCounter.CounterPrefix
                    {
                        Order = counter.CounterInfos.POSTFA_TC, DataCode = "TFA"
                    });

                return counter;
        }

        /// <summary>
        /// OrderBy is stable, so parts with equal order keep the order PFX, SOC, ANN, TFA; unknown
        /// codes add nothing.
        /// </summary>
        public string GetNextPrefix(FacturationCounter counter, BillingDocument document)
        {
            var result = "";
            foreach (var prefix in counter.CounterPrefixes.OrderBy(x => x.Order))
            {
                switch (prefix.DataCode)
                {
                    case "SOC":
                        result += document.Header.CODSOC_SO;
                        break;
                    case "ANN":
                        // With TAIANN_TC equal to 2, the year "2024" gives "24"; any other size
                        // keeps all four digits.
                        result += counter.CounterInfos.TAIANN_TC == 2 ? document.Header.ANNEEV_XX.Substring(2) : document.Header.ANNEEV_XX;
                        break;
                    case "PFX":
                        result += counter.CounterInfos.TXTFIX_TC.Replace(" ", string.Empty);
                        break;
                    case "TFA":
                        // With TAITFA_TC equal to 4, the third code "C1" becomes "C1" followed by
                        // two spaces; longer codes are not shortened.
                        result += document.InvoicedThird.ThirdCode.PadRight(counter.CounterInfos.TAITFA_TC, ' ');
                        break;
                }
            }

            return result;
        }
    }
}
