/*
 * Manages cuve rows and finds when a tank was last emptied by reading movement lines.
 * GetLastEmptyDateAndTime filters the mvtlig rows that leave the tank and sorts them newest first.
 * It then turns the top row into its date text followed by its time text.
 */
using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.cuve, uint>;
using Id.Common.Base;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

using System.Threading.Tasks;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Tank
{
    public class TankManager : AbstractEf, ITankManager
    {
        public override uint GetKey(cuve obj)
        {
            return obj != null ? obj.NUMENR_XX : 0;
        }

        /// <summary>
        /// Returns an empty string when no line matches.
        /// </summary>
        public async Task<string> GetLastEmptyDateAndTime(ILanteNiaDal dal, string tankCode)
        {
            String dateAndTime = "";

            // A line counts when its origin is type K with the given code, it is flagged O and its
            // volume is positive. Its origin type and code must also differ from its
            // destination's, and VOFORI_ML must be exactly zero.
            var set = ((IEfDal)dal).Context.Set<mvtlig>()
                .Where(ml => ml.TYPORI_ML.Equals("K")
                                && ml.CODORI_ML.Equals(tankCode)
                                && ml.VALIDE_ML.Equals("O")
                                && ml.VOLUME_ML > 0
                                && (ml.TYPORI_ML + ml.CODORI_ML != ml.TYPDES_ML + ml.CODDES_ML)
                                && ml.VOFORI_ML.Equals(0d))
                .OrderByDescending(ml => ml.DATOPE_MO)
                .ThenByDescending(ml => ml.HEUOPE_MO)
                .ThenByDescending(ml => ml.NUMMVT_MV)
                .ThenByDescending(ml => ml.NUMOPE_MO)
                .ThenByDescending(ml => ml.NUMLIG_ML);

            var result = await set.ToListAsync();

            if (result.Count() > 0)
            {
                mvtlig? en = result[0];
                dateAndTime = en.DATOPE_MO;

                // An empty time is replaced by 2359, so a matched line always yields date text
                // followed by four time characters.
                if (en.HEUOPE_MO == "")
                {
                    dateAndTime += "2359";
                }
                else
                {
                    dateAndTime += en.HEUOPE_MO;
                }
            }
            return dateAndTime;
        }

    }
}
