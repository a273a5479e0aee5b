/*
 * Specializes AbstractManager for psurfcu records and defines only how the uint key is read.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.Surfaces;
using BriroDor.EntityFramework.Base;


namespace CalreRex.Data.Entities.Manager.Impl.Surfaces
{


    public class SurfaceSumUpManager
        : AbstractManager<psurfcu, uint>, ISurfaceSumUpManager
    {

                
        /// <summary>
        /// Null input yields 0 instead of throwing.
        /// </summary>
        public override uint GetKey(psurfcu obj) => obj?.NUMENR_XX ?? 0;

    }


}
