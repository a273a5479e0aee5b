/*
 * Hands out third codes from a numbering sequence and reports whether automatic numbering is
 * switched on, both driven by stored parameters read through the parameter manager. IsActivated
 * reads its flag once and caches it, while NextCounter rereads its padding settings on every call.
 */
using System.Threading.Tasks;
using CalreRex.Data.Solrinex.Manager;
using BriroDor.Base;

namespace Id.Solrinex.Info.Business.Entities.Tools
{
    /// <summary>
    /// Class dedicated to TIERS number attribution.
    /// </summary>
    public class ThirdCodifier
    {
        #region Class variables

        /// <summary>
        /// DAL
        /// </summary>
        ILanteNiaDal dal = null;

        /// <summary>
        /// Automatic CODTIE codifiation?
        /// </summary>
        bool? isActivated = null;

        #endregion

        #region Public properties

        /// <summary>
        /// Automatic CODTIE codifiation?
        /// </summary>
        public bool IsActivated
        {
            get
            {
                // The flag is read on first access only and defaults to false; the getter blocks
                // on the task result because a property cannot await.
                if (isActivated == null)
                {
                    IParameterManager pm = ManagerFactory.GetManager<IParameterManager>();
                    isActivated = pm.ReadBoolParameter(dal, "TIERS_NUM_AUTO", false).Result;
                }

                return (bool)isActivated;
            }

            private set
            {
                isActivated = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of third ID codifier
        /// </summary>
        public ThirdCodifier(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the next third code.
        /// </summary>
        /// <returns></returns>
        public async Task<string> NextCounter()
        {
            IParameterManager pm = ManagerFactory.GetManager<IParameterManager>();

            bool withZero = await pm.ReadBoolParameter(dal, "TIERS_NUM_ZERO", false);
            // A missing length becomes 0, which leaves the code unpadded even when zero padding is
            // on.
            int length = await pm.ReadIntParameter(dal, "TIERS_NUM_LONG", 0) ?? 0;

            int nextId = (int)(await pm.GetNextId(dal, "TIERS_NUM_DNUM"));
            string ret = nextId.ToString();
            if (withZero)
            {
                // Example: next id 42 with length 6 gives 000042; a length at or below the digit
                // count leaves the value unchanged.
                ret = ret.PadLeft(length, '0');
            }

            return ret;
        }

        #endregion
    }
}
