/*
 * Splits a weight in kilos across the destination codes of one splitting record and gives each
 * code a volume and a kilo share. Any rounding remainder goes to the code with the largest volume,
 * so the shares add up exactly to the requested totals.
 */
using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Common.Introspection;
using Id.Cuverie.Data.Entities.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Fraction
{
    public class FractionHelper
    {
        private ILanteNiaDal dal;
        public FractionHelper(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        public async Task<IDictionary<string, Quantity>> ComputeVolumes(string frac, int kilos, double volumeRef=0.0)
        {
            // An unknown splitting code throws ArgumentException before any computing is done.
            var frac1 = await ManagerFactory.GetManager<ISplittingManager>().GetByCode(dal, new SplittingPk { Code = frac }).GetObjectAsync() ?? throw new ArgumentException($"Le fractionnement {frac} n'existe pas");
            var helper = IntrospectionHelper.GetIntrospectionHelper(typeof(fraction));
            double volumeTotal = 0.0;

            // The record has ten numbered slots. A slot counts only when its CODTFR code is
            // non-empty, and the same test is used again in the second loop.
            for (int i = 1; i <= 10; i++)
            {
                if (helper.GetProperty(frac1, $"CODTFR_{i:00}") != "")
                    volumeTotal += (double)helper.Get(frac1, $"VOLUME_{i:00}");
            }
            // The total volume is kilos scaled by the summed slot volumes over POIDSM_FR, rounded
            // to 2 decimals. A positive volumeRef replaces it. For example, 1000 kilos, POIDSM_FR
            // 100 and slot volumes 60 and 40 give 1000.
            var volume1 = Math.Round((double)kilos * volumeTotal / frac1.POIDSM_FR, 2);
            if (volumeRef > 0)
                volume1 = volumeRef;
            
            var dicQuantite = new Dictionary<string, Quantity>();
            double volumeSum = 0;
            int kilosSum = 0;
            double maximum = 0;
            string codeTrFract = null;
            for (int i = 1; i <= 10; i++)
            {
                var codeTr = helper.GetProperty(frac1, $"CODTFR_{i:00}");
                if (codeTr != "")
                {
                    var volumeTr = (double)helper.Get(frac1, $"VOLUME_{i:00}");
                    var currentVol = Math.Round((double)kilos * volumeTr / frac1.POIDSM_FR, 2);
                    // Kilos are shared in proportion to slot volume. In the example this gives 600
                    // and 400 kilos, with volumes of 600 and 400.
                    var currentKg = (int)Math.Round((double)kilos * volumeTr / volumeTotal, 0);
                    volumeSum += currentVol;
                    kilosSum += currentKg;
                    dicQuantite[codeTr] = new Quantity
                    {
                        Volume = currentVol,
                        Kilos = currentKg
                    };
                    // The null test makes the first coded slot the starting pick even when its
                    // volume is 0. Because the comparison is strict, a tie keeps the earlier slot.
                    if (currentVol > maximum || codeTrFract == null)
                    {
                        maximum = currentVol;
                        codeTrFract = codeTr;

                    }
                }
            }           
            // At least one slot must have a code, otherwise codeTrFract is still null here. With
            // volumeRef 950 in the example, the 600 share becomes 550.
            var q = dicQuantite[codeTrFract];
            q.Volume += (volume1 - volumeSum);
            q.Kilos += (kilos - kilosSum);
            // Quantity is a struct, so q is a copy and must be written back into the dictionary.
            dicQuantite[codeTrFract] = q;
            return dicQuantite;
        }

    }
}
