/*
 * Specializes AbstractManager for psurfpa records, whose key is NUMENR_XX, and a null record maps
 * to 0.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Surfaces;
using BriroDor.EntityFramework.Base;


namespace CalreRex.Data.Entities.Manager.Impl.Surfaces
{


    public class VineyardPlotManager
        : AbstractManager<psurfpa, uint>, IVineyardPlotManager
    {


        public override uint GetKey(psurfpa obj) => obj?.NUMENR_XX ?? 0;

    }


}
