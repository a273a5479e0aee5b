/*
 * Builds a TownInfo from a pcommun row by copying each column to one property, with no conversion.
 * These include the INSEE number, the white and black percent and region pairs, and the vintage
 * town type.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class TownDataToInfo : AbstractGenericMapper<pcommun, TownInfo>
{
    protected override TownInfo DoTransformation(pcommun source, IMappingContext context)
    {
        // VintageGroup is read from CODRGC_RC, the column VineyardGroupingDataToInfo reads as a
        // grouping's Code; Counter comes from CODPAY_PY and DefaultProduct from CODDEN_DM.
        return
            new TownInfo()
                       {
                           Code = source.CODCOM_CO,
                           Label = source.LIBCOM_CO,
                           ShortLabel = source.LIBRED_CO,
                           Counter = source.CODPAY_PY,
                           InseeNumber = source.NINSEE_XX,
                           VintageGroup = source.CODRGC_RC,
                           DefaultProduct = source.CODDEN_DM,
                           WhitePercent = source.ECHBLC_CE,
                           BlackPercent = source.ECHNOI_CE,
                           WhiteRegion = source.RGNBLC_CO,
                           BlackRegion = source.RGNNOI_CO,
                           VintageTownType = source.CRUCOM_CO,
                           ActiveData = source.ACTIVE_XX,
                           Order = source.ORDRES_XX,
                           CreationTrace = source.QCREAT_XX,
                           ModificationTrace = source.QMODIF_XX,
                       };
    }
}
