using CalreRex.Info.Model.Messaging;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Messaging
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations de message mobile identifié comme lu.
  /// </summary>
  public class AcknowledgmentReceiptMessageDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.psuimsg, AcknowledgmentReceiptMessageInfo>
  {
    /// <summary>
    /// Maps a read receipt, which records that one user read one message at a given time.
    /// </summary>
    protected override AcknowledgmentReceiptMessageInfo DoTransformation(EntityTypes.psuimsg source, Id.Common.Mapping.IMappingContext context)
    {
      return new AcknowledgmentReceiptMessageInfo()
      {
        MessageIdentifier = source.IDTMSG_MM,
        User = source.CODUTI_UT,
        Timestamp = source.DATHEU_SM
      };
    }
  }
}
