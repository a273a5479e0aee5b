/*
 * Maps a lot-transfer detail row to a BatchTransferDetailInfo by splitting the origin and
 * destination columns into two WeighingLineTransfer objects of the same shape. Line numbers are
 * stored as text and parsed to integers here, while the other values are copied as they are.
 */
using CalreRex.Info.Model.Harvest;

using EntityTypes = CalreRex.Data.Entities.Model;
namespace CalreRex.Info.Mapping.Harvest
{
  /// <summary>
  /// Représente la gestion des mappings pour les données d'un transfert de lot.
  /// </summary>
  public class BatchTransferDetailDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.ptslotd, BatchTransferDetailInfo>
  {
    protected override BatchTransferDetailInfo DoTransformation(EntityTypes.ptslotd source, Id.Common.Mapping.IMappingContext context)
    {
      // int.Parse throws if either line number column is null or is not an integer, so "12"
      // becomes 12 but "A1" makes the whole mapping fail and no partial result is returned.
      return new BatchTransferDetailInfo()
      {
        Identifier = source.IDTDET_TD,
        Origin = new WeighingLineTransfer()
        {
          BillNumber = source.ORINBP_TD,
          WeighingPaletteIdentifier = source.ORIIDT_TD,
          LineNumber = int.Parse(source.ORINLI_TD),
          LineType = source.ORITVT_TD
        },
        Destination = new WeighingLineTransfer()
        {
          BillNumber = source.DSTNBP_TD,
          WeighingPaletteIdentifier = source.DSTIDT_TD,
          LineNumber = int.Parse(source.DSTNLI_TD),
          LineType = source.DSTTVT_TD
        }
      };
    }
  }
}
