#region Using directives

using CalreRex.Data.Entities.Manager.Entities;

using CalreRex.Data.Entities.Model;
using Id.Service.Base;

using BriroDor.Base;

#endregion Using directives

namespace CalreRex.Info.Business.Entities;

/// <summary>
/// Définit la clef utilisée pour la table PCENTRE
/// </summary>
public class CenterKey : AbstractCodeBusinessKey<pcentre>
{
	#region Id.Service.Base.AbstractCodeBusinessKey<pcentre> Membres

	/// <summary>
	/// Recherche la clef primaire.
	/// </summary>
	/// <returns>Retourne une clef primaire.</returns>
	public override IPrimaryKey<pcentre> ToPrimaryKey()
	{
		// Builds a fresh primary key each call, so later changes to Code are not reflected in a
		// key already returned.
		return new CenterPk() { Code = Code };
	}

	#endregion
}
