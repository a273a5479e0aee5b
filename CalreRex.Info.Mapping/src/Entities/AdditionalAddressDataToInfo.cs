using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Entities
{
    /// <summary>
    /// Mapper of <see cref="ptiersa"/>
    /// </summary>
    public class AdditionalAddressDataToInfo : AbstractGenericMapper<ptiersa, AdditionalAddressInfo>
    {
        /// <summary>
        /// DO mapping
        /// </summary>
        /// <param name="source">Source object</param>
        /// <param name="context">Mapping context</param>
        /// <returns>Mapped object</returns>
        protected override AdditionalAddressInfo DoTransformation(ptiersa source, IMappingContext context) => new()
        {
            Identifier = source.NUMADR_TI,
            Type = source.TYPADR_TI,
            Title = source.CIVILE_XX,
            Name = source.NOMTIE_TI,
            Line1 = source.ADRES1_XX,
            Line2 = source.ADRES2_XX,
            Line3 = source.ADRES3_XX,
            PostalCode = source.CODPOS_XX,
            Town = source.NVILLE_XX,
            Country = source.CODPAY_PY,
            Phone1 = source.TELEP1_XX,
            Phone2 = source.TELEP2_XX,
            Cellphone1 = source.TELPOR_XX,
            Cellphone2 = source.TELECO_XX,
            Email = source.EMAIL1_XX,
            ActiveData = source.ACTIVE_XX,
            Order = source.ORDRES_XX,
            CreationTrace = source.QCREAT_XX,
            ModificationTrace = source.QMODIF_XX
        };
    }
}
