#region Using directives

using CalreRex.Data.Entities.Manager.Entities;

using CalreRex.Data.Entities.Model;
using Id.Service.Base;

using BriroDor.Base;

#endregion Using directives

namespace CalreRex.Info.Business.Entities;

/// <summary>
/// Définit la clef utilisée pour la table psociet
/// </summary>
public class CompanyKey : AbstractCodeBusinessKey<psociet>
{
	#region Id.Service.Base.AbstractCodeBusinessKey<psociet> Membres

	/// <summary>
	/// Recherche la clef primaire.
	/// </summary>
	/// <returns>Retourne une clef primaire.</returns>
	public override IPrimaryKey<psociet> ToPrimaryKey()
	{
		// Builds a fresh primary key each call, so later changes to Code are not reflected in a
		// key already returned.
		return new CompanyPk() { Code = Code };
	}

	#endregion
}
