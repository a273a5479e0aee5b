/*
 * Maps a lot-transfer entity row to a BatchTransferInfo by copying each column onto the matching
 * property, with no conversion or validation.
 */
using CalreRex.Info.Model.Harvest;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Harvest
{
  /// <summary>
  /// Représente la gestion des mappings pour les données d'un transfert de lot.
  /// </summary>
  public class BatchTransferDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.ptslote, BatchTransferInfo>
  {
    protected override BatchTransferInfo DoTransformation(EntityTypes.ptslote source, Id.Common.Mapping.IMappingContext context)
    {
      // Each call builds a new info object and leaves the mapping context unused, so the result
      // holds only values read from the source row.
      return new BatchTransferInfo()
      {
        Identifier = source.IDTTRS_TE,
        Year = source.ANNEEV_XX,
        TransferNumber = source.NUMTRS_TE,
        OriginCenter = source.ORICEN_TE,
        OriginBatch = source.ORILOT_TE,
        DestinationCenter = source.DSTCEN_TE,
        DestinationBatch = source.DSTLOT_TE,
        CreationTrace = source.QCREAT_XX
      };
    }
  }
}
