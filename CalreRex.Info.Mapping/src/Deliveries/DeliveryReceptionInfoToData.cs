using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Deliveries;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Deliveries;

/// <summary>
/// Mappeur d'information de réception vers données de réception.
/// </summary>
internal class DeliveryReceptionInfoToData : AbstractGenericMapper<DeliveryReceptionInfo, papxrec>
{
    /// <summary>
    /// Mappe l'objet central DeliveryReceptionInfo vers le prototype de données papxrec.
    /// </summary>
    /// <param name="source"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    protected override papxrec DoTransformation(DeliveryReceptionInfo source, IMappingContext context) =>
        new()
        {
            CODREC_RA = MappingTools.HandleString(source.Code),
            ACTIVE_XX = source.ActiveData,
            IDTEMT_EA = MappingTools.HandleString(source.TransmitterIdentifier),
            LIBREC_RA = MappingTools.HandleString(source.Label),
            LIBRED_RA = MappingTools.HandleString(source.ShortLabel),
            ORDRES_XX = source.Order,
            QCREAT_XX = MappingTools.HandleString(source.CreationTrace),
            QMODIF_XX = MappingTools.HandleString(source.ModificationTrace)
        };
}
