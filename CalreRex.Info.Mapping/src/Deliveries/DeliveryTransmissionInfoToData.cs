using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Deliveries;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Deliveries;

/// <summary>
/// Mappeur d'informations d'un transmetteur d'apport (métier) vers une entité de données (accessor).
/// </summary>
public class DeliveryTransmissionInfoToData : AbstractGenericMapper<DeliveryTransmissionInfo, papxemt>
{
    /// <summary>
    /// Transforme les informations du transmetteur d'apport en une entité de données.
    /// </summary>
    /// <param name="source">Source des données à mapper.</param>
    /// <param name="context">Contexte de mapping.</param>
    /// <returns>Une entité de données représentant le transmetteur d'apport.</returns>
    protected override papxemt DoTransformation(DeliveryTransmissionInfo source, IMappingContext context)
    {
        // Either fills an existing row or builds a new one, depending on the mapping context.
        papxemt target = null;

        // An update context supplies the tracked row. That row is changed in place, so the caller
        // gets back the same instance it passed in.
        if (context != null && context is UpdateMappingContext<papxemt>)
        {
            // The transmitter identifier is not written on update, so the key of the existing row
            // is kept.
            target = (context as UpdateMappingContext<papxemt>).Data;
        }
        else
        {
            // The identifier is set only when a new row is created, because it acts as the row
            // key.
            target = new papxemt()
            {
                IDTEMT_EA = MappingTools.HandleString(source.TransmitterIdentifier),
            };
        }

        // These columns are written in both the update and create cases. A null context or any
        // other kind of context always produces a new row.
        target.CLEAPI_EA = MappingTools.HandleString(source.ApiKey);
        target.CODEMT_EA = MappingTools.HandleString(source.Code);
        target.ACTIVE_XX = source.ActiveData;
        target.LIBEMT_EA = MappingTools.HandleString(source.Label);
        target.LIBEDT_EA = MappingTools.HandleString(source.EditingLabel);
        target.LIBRED_EA = MappingTools.HandleString(source.ShortLabel);
        target.NOMFIC_EA = MappingTools.HandleString(source.FileName);
        target.ORDRES_XX = source.Order;
        target.REPEXP_EA = MappingTools.HandleString(source.ExportDirectory);
        target.QCREAT_XX = MappingTools.HandleString(source.CreationTrace);
        target.QMODIF_XX = MappingTools.HandleString(source.ModificationTrace);
        target.TYPEXC_EA = MappingTools.HandleString(source.ExchangeType);
        target.ADRAPI_EA = MappingTools.HandleString(source.ApiUrl);

        return target;
    }
}
