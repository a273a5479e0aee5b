using System.Collections.Generic;
using System.Threading.Tasks;

using CalreRex.Common.Tools.Service;
using CalreRex.Data.Solrinex.Model;
using CalreRex.Data.Solrinex.Manager;
using BriroDor.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;

namespace Id.Solrinex.Info.Business.Entities.Tools
{
    /// <summary>
    /// Structure for unifying third identity columns.
    /// </summary>
    public class EntityIdentifierHelper
    {
        #region Class variables

        /// <summary>
        /// Database accessor
        /// </summary>
        ILanteNiaDal dal = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dal"></param>
        public EntityIdentifierHelper(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the name of database column associated with given type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetThirdColumnName(IdentityType type)
        {
            switch (type)
            {
                // Solrinex and Internal both map to CODTIE_TI; only External uses a separate column.
                case IdentityType.Solrinex:
                    {
                        return "CODTIE_TI";
                    }

                case IdentityType.Gfa:
                    {
                        // Callers must catch this for Gfa; every other value, including
                        // unknown ones, yields a column name.
                        throw new System.NotSupportedException("GFA code does not exist in SOLRINEX");
                    }

                case IdentityType.Internal:
                    {
                        return "CODTIE_TI";
                    }

                case IdentityType.External:
                    {
                        return "CODEXT_TI";
                    }

                default:
                    {
                        return "CODTIE_TI";
                    }
            }
        }

        /// <summary>
        /// Returns all third codes for given type.
        /// </summary>
        /// <typeparam name="TpManager"></typeparam>
        /// <param name="ids"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public async Task<IList<string>> GetThirds<TpManager>(IList<string> ids, IdentityType type)
            where TpManager : class, IThirdManager
        {
            TpManager mgr = ManagerFactory.GetManager<TpManager>();
            // The column name is chosen by type, so ids must be of that kind; an empty list
            // produces an IN criterion with no values.
            IQueryCriterion crit = Criteria.In(GetThirdColumnName(type), ids);
            FindOptions fo = new FindOptions();
            fo.AddCriterion(crit);
            return await mgr.GetThirdsCodes(dal, fo);
        }

        #endregion
    }
}
