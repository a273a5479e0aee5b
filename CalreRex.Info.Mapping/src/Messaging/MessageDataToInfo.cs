/*
 * Maps a mobile message row to a MessageInfo. The stored level and type codes become MessageLevel
 * and MessageType enums through EnumHelper, and the identifier, timestamp, validity end, sender,
 * text and active flag are copied unchanged.
 */
using CalreRex.Info.Model.Messaging;
using Id.Common.Tools;

using EntityTypes = CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Mapping.Messaging
{
  /// <summary>
  /// Représente la gestion des mapping pour les informations de message mobile.
  /// </summary>
  public class MessageDataToInfo : Id.Common.Mapping.AbstractGenericMapper<EntityTypes.pmobmsg, MessageInfo>
  {
    protected override MessageInfo DoTransformation(EntityTypes.pmobmsg source, Id.Common.Mapping.IMappingContext context)
    {
      // The context is ignored and each call returns a new object.
      return new MessageInfo()
      {
        Identifier = source.IDTMSG_MM,
        Level = EnumHelper.ToEnum<MessageLevel>(source.NIVEAU_MM),
        Type = EnumHelper.ToEnum<MessageType>(source.TYPMSG_MM),
        Timestamp = source.DATHEU_MM,
        ValidityEnd = source.FINVAL_MM,
        TransmitterUser = source.CODUTI_UT,
        Message = source.MESSAG_MM,
        ActiveData = source.ACTIVE_XX
      };
    }
  }
}
