/*
 * Business key for a user row that turns its Code into the UserPk primary key that the data
 * managers look up by.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager.User;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Security
{
    /// <summary>
    /// Entity Clé Métier pour User
    /// </summary>
    public class UserKey : AbstractCodeBusinessKey<utilis>
	{
		public override IPrimaryKey<utilis> ToPrimaryKey()
		{
			return new UserPk() { Code = Code };
		}
	}
}
