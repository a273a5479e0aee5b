using CalreRex.Info.Model.Messaging;
using Id.Common.Mapping;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Messaging
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations de message mobile identifié comme lu.
  /// </summary>
  public class AcknowledgmentReceiptMessageInfoToData : Id.Common.Mapping.AbstractGenericMapper<AcknowledgmentReceiptMessageInfo, EntityTypes.psuimsg>
  {
    /// <summary>
    /// Always builds a new record, with no update context; a receipt is only ever inserted, and
    /// both text keys go through HandleString.
    /// </summary>
    protected override EntityTypes.psuimsg DoTransformation(AcknowledgmentReceiptMessageInfo source, Id.Common.Mapping.IMappingContext context)
    {
      return new EntityTypes.psuimsg()
      {
        IDTMSG_MM = MappingTools.HandleString(source.MessageIdentifier),
        CODUTI_UT = MappingTools.HandleString(source.User),
        DATHEU_SM = source.Timestamp
      };
    }
  }
}
