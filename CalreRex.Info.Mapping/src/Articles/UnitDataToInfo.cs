/*
 * Maps one punifac entity onto a new UnitInfo holding the unit code, both labels, the decimals
 * count, the active data, the order and the trace values.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using CalreRex.Info.Model.Articles;

namespace CalreRex.Info.Mapping.Articles
{
  public class UnitDataToInfo : AbstractGenericMapper<punifac, UnitInfo>
  {
    protected override UnitInfo DoTransformation(punifac source, IMappingContext context)
    {
      // DecimalsCount is cast to short and Order to long; the code, labels, active data and traces
      // are copied without conversion.
      return new UnitInfo
      {
        Code = source.CODUNI_UF,
        Label = source.LIBUNI_UF,
        ShortLabel = source.LIBRED_UF,
        DecimalsCount = (short)source.NBRDEC_UF,
        ActiveData = source.ACTIVE_XX,
        Order = (long)source.ORDRES_XX,
        CreationTrace = source.QCREAT_XX,
        ModificationTrace = source.QMODIF_XX,
      };
    }
  }
}
