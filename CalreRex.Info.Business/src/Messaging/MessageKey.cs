/*
 * Turns a message business key into its primary key by copying the Identifier into a new
 * MessagePk.
 */
using CalreRex.Data.Entities.Manager.Messaging;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;
namespace CalreRex.Info.Business.Messaging{
	public class MessageKey:AbstractIdentifierBusinessKey<pmobmsg>{
		/// <inheritdoc/>
		public override IPrimaryKey<pmobmsg> ToPrimaryKey(){
			return new MessagePk(){Identifier=Identifier};
		}
	}
}
