using BriroDor;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Common.Introspection;
using Id.Common.Meta;
using Id.Common.Validation;

namespace Id.Service.Validation.Conditions
{
    /// <summary>
    ///  Used to ensure than data (stored in DB) is available for processing.
    ///
    /// ex : when validating the owner of Model/Expert/Data we need test that Model/Expert/Data.BadgeId is ok.
    /// </summary>
    /// <typeparam name="Tp">Altered object</typeparam>
    /// <typeparam name="DataTp">Object type to test</typeparam>
    public class CheckDataExists<Tp, DataTp> : AbstractTransactionalConstraint<Tp> where Tp : class where DataTp : class
    {
        /// <summary>
        /// Resolved once in the constructor, so the manager is shared by every validation made with
        /// this instance.
        /// </summary>
        private IManager<DataTp, string> manager;
        private string propertyId;

        public CheckDataExists(Field propertyField, string message) : this(propertyField.Name, message)
        {
        }

        public CheckDataExists(string propertyId, string message) : base(message)
        {
            manager = ManagerFactory.GetManager<IManager<DataTp, string>>();
            this.propertyId = propertyId;
        }

        public override Boolean DoValidation(Tp obj, ValidationContext context, ILanteNiaDal dal)
        {
            // get Id from Tp object
            IntrospectionHelper tpClassInspector = IntrospectionHelper.GetIntrospectionHelper(typeof(Tp));
            // The referenced property must be a string, or the cast throws. A null id is passed on
            // to the manager as it is.
            String id = (String)tpClassInspector.Get(obj, propertyId);

            // load DataTp object
            var data = manager.Get(dal, id);
            // The rule fails when the referenced record is missing, and also when the loaded
            // record equals the validated object itself, such as an object referencing itself.
            if (data == null)
            {
                // DataTp object not found => invalid !!
                return false;
            }
            else
            {
                // If same object => invalid !!
                if (data.Equals(obj))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
