/*
 * Manages utilis rows through the shared Entity Framework manager base; GetKey returns NUMENR_XX,
 * or 0 for a null row.
 */
using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.utilis, uint>;

using Id.Common.Base;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.User;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Microsoft.EntityFrameworkCore;


namespace Id.Cuverie.Data.Entities.Manager.Impl.User
{
    public class UserManager : AbstractEf, IUserManager
    {

        public override uint GetKey(utilis obj)
        {
            return obj != null ? obj.NUMENR_XX : 0;
        }

    }
}
