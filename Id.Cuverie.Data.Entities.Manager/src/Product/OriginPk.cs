/*
 * Matches origine rows whose CODORI_OG equals the Code inherited from AbstractCodePk, read at
 * query time.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using System;
using System.Linq.Expressions;
namespace Id.Cuverie.Data.Entities.Manager.Product
{
	public class OriginPk : AbstractCodePk<Model.origine>
	{
		public override Expression<Func<origine, bool>> ToPredicate()
		{
			return x => x.CODORI_OG.Equals(Code);
		}
	}
}
