/*
 * Maps one punicnv entity onto a new ConversionUnitInfo, pairing the source and destination unit
 * codes with their multiplier, divider and trace values.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using CalreRex.Info.Model.Articles;

namespace CalreRex.Info.Mapping.Articles
{
  public class ConversionUnitDataToInfo : AbstractGenericMapper<punicnv, ConversionUnitInfo>
  {
    protected override ConversionUnitInfo DoTransformation(punicnv source, IMappingContext context)
    {
      // Only the multiplier and divider are converted, each by an explicit cast to double; the
      // codes and traces are copied unchanged.
      return new ConversionUnitInfo
      {
        SourceUnit = source.UNISRC_UC,
        DestinationUnit = source.UNIDST_UC,
        Multiplier = (double)source.MULTIP_UC,
        Divider = (double)source.DIVISE_UC,
        CreationTrace = source.QCREAT_XX,
        ModificationTrace = source.QMODIF_XX,
      };
    }
  }
}
