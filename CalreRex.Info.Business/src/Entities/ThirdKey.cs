#region Using directives

using CalreRex.Data.Entities.Manager.Entities;

using CalreRex.Data.Entities.Model;
using Id.Service.Base;

using BriroDor.Base;

#endregion Using directives

namespace CalreRex.Info.Business.Entities;

/// <summary>
/// Définit la clef utilisée pour la table ptiersp
/// </summary>
public class ThirdKey : AbstractCodeBusinessKey<ptiersp>
{
	#region Id.Service.Base.AbstractCodeBusinessKey<ptiersp> Membres

	/// <summary>
	/// Recherche la clef primaire.
	/// </summary>
	/// <returns>Retourne une clef primaire.</returns>
	public override IPrimaryKey<ptiersp> ToPrimaryKey()
	{
		return new ThirdPk() { Code = Code };
	}

	#endregion
}
