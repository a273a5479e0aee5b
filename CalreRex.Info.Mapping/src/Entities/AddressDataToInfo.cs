using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Entities
{
    /// <summary>
    /// Mapper of <see cref="ptiersa"/>
    /// </summary>
    public class AddressDataToInfo : AbstractGenericMapper<ptiersa, AddressInfo>
    {
        /// <summary>
        /// DO mapping
        /// </summary>
        /// <param name="source">Source object</param>
        /// <param name="context">Mapping context</param>
        /// <returns>Mapped object</returns>
        protected override AddressInfo DoTransformation(ptiersa source, IMappingContext context) => new()
        {
            PostalCode = source.CODPOS_XX,
            Email = source.EMAIL1_XX,
            Line1 = source.ADRES1_XX,
            Line2 = source.ADRES2_XX,
            Line3 = source.ADRES3_XX,
            Phone1 = source.TELEP1_XX,
            Phone2 = source.TELEP2_XX,
            Cellphone1 = source.TELPOR_XX,
            Town = source.NVILLE_XX
        };
    }
}
