/*
 * Binds the custom-data base manager to the "PTIE" code, a caller-given index and a fixed third
 * argument of 10.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using System.Linq.Expressions;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
    public class ThirdCustomDataManager : AbstractCustomDataManager, IThirdCustomDataManager
    {
        /// <summary>
        /// Only idxPart varies between instances.
        /// </summary>
        public ThirdCustomDataManager(int idxPart) : base("PTIE", idxPart, 10)
        {
        }
    }
}
