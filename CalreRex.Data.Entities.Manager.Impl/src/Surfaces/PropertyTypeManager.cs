/*
 * Supplies the key that the generic manager base uses for pfairev records, taken from their
 * NUMENR_XX column.
 */
using BriroDor.EntityFramework.Core.Helpers;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Surfaces
{
    public class PropertyTypeManager : AbstractManager<pfairev, uint>, IPropertyTypeManager
    {
        public override uint GetKey(pfairev obj)
        {
            // A null record yields key 0.
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
