using BriroDor.Base.Context;

namespace BriroDor.Base
{
    /// <summary>
    /// This class has to be used to wrap the Dal. It will create the underlying dal.
    /// </summary>
    public abstract class AbstractDalWrapper : IDalWrapper, IDatabaseService
    {
        /// <summary>
        /// The IDal contained in the DalWrapper
        /// </summary>
        public ILanteNiaDal Dal { get; private set; }

        /// <summary>
        /// The dal as a database service, for the health checks
        /// </summary>
        IDatabaseDal IDatabaseService.Dal => Dal as IDatabaseDal;

        /// <summary>
        /// Create a new instance of the underlying dal
        /// </summary>
        /// <returns></returns>
        protected abstract ILanteNiaDal CreateDal();

        /// <summary>
        /// Tenant information for the current dal
        /// </summary>
        public TenantInfo Tenant { get; private set; }

        /// <summary>
        /// Create a new DalWrapper instance and underlying underlying Idal is created
        /// </summary>
        /// <param name="tenant"></param>
        public AbstractDalWrapper(TenantInfo tenant)
        {
            // Tenant is set before CreateDal so the derived implementation can use it when
            // building the dal.
            Tenant = tenant;
            // CreateDal is virtual and runs inside the base constructor, before derived
            // constructor bodies and field initializers have set their fields.
            Dal = CreateDal();
        }

        /// <summary>
        /// Release the resource used bu the dal wrapper.
        /// </summary>
        public void Dispose()
        {
            if (Dal != null)
            {
                Dal.Dispose();
                // Cleared so a second Dispose call does nothing instead of disposing the dal
                // twice.
                Dal = null;
            }
        }
    }
}
