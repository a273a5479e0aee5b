using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Operation
{
    /// <summary>
    /// Utilitaire pour retourner des informations sur l'opération courante. On peut retourner les
    /// glossaire ou les valeurs d'options permettant de modifier le déroulement de l'opération courante.
    /// </summary>
    public class OperationHelper
    {
        private IDalCuverie dal;

        public OperationHelper(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Gets an operation string parameter value.
        /// </summary>
        /// <param name="operation">Operation object instance</param>
        /// <param name="group">The group to which the parameter belongs.</param>
        /// <param name="parameter">The parameter to retrieve.</param>
        /// <returns>The value retrieved.</returns>
        public async Task<string?> GetStringParameter(OperationInfo operation, string group, string parameter)
        {
            // Only the operation's Code is used; the rest of the OperationInfo object is ignored.
            return await GetStringParameter(operation.Code, group, parameter);
        }

        /// <summary>
        /// Gets an operation string parameter value.
        /// </summary>
        /// <param name="operationCode">Operation Id</param>
        /// <param name="group">The group to which the parameter belongs.</param>
        /// <param name="parameter">The parameter to retrieve.</param>
        /// <returns>The value retrieved.</returns>
        public async Task<string?> GetStringParameter(string operationCode, string group, string parameter)
        {
            // The key is (operation, group, parameter), which maps to a single detail row read
            // straight from the database; this helper does not cache it.
            var opDetMgr = ManagerFactory.GetManager<IOperationDetailManager>();
            var key = new OperationDetailPk()
            {
                Operation = operationCode,
                Type = group,
                Parameter = parameter
            };
            var opDet = opDetMgr.GetByCode(dal.Dal, key);
            var obj = await opDet.GetObjectAsync();
            // A missing row and a row with null text both give null.
            return obj?.VALTEX_OD;
        }

        /// <summary>
        /// Gets a boolean parameter for the operation.
        /// </summary>
        /// <param name="operation">Object representing the operation.</param>
        /// <param name="group">The group to which the parameter belongs.</param>
        /// <param name="parameter">The parameter to retrieve.</param>
        /// <returns>The parameter value retrieved. Returns False if the parameter is absent from the operation.</returns>
        public async Task<bool> GetBooleanParameter(OperationInfo operation, string group, string parameter)
        {
            return await GetBooleanParameter(operation.Code, group, parameter);
        }

        /// <summary>
        /// Gets a boolean parameter for the operation.
        /// </summary>
        /// <param name="operationCode">Operation Id</param>
        /// <param name="group">The group to which the parameter belongs.</param>
        /// <param name="parameter">The parameter to retrieve.</param>
        /// <returns>The parameter value retrieved. Returns False if the parameter is absent from the operation.</returns>
        public async Task<bool> GetBooleanParameter(string operationCode, string group, string parameter)
        {
            var opDetMgr = ManagerFactory.GetManager<IOperationDetailManager>();
            var key = new OperationDetailPk()
            {
                Operation = operationCode,
                Type = group,
                Parameter = parameter
            };
            var opDet = opDetMgr.GetByCode(dal.Dal, key);
            var obj = await opDet.GetObjectAsync();
            // Any non-zero numeric value counts as true; a missing row or a null value counts as
            // false.
            return (obj?.VALNUM_OD ?? 0) != 0;
        }

        /// <summary>
        /// Gets a numeric parameter for the operation.
        /// </summary>
        /// <param name="operation">Object representing the operation.</param>
        /// <param name="group">The group to which the parameter belongs.</param>
        /// <param name="parameter">The parameter to retrieve.</param>
        /// <returns>The parameter value retrieved.</returns>
        public async Task<double> GetNumericParameter(OperationInfo operation, string group, string parameter)
        {
            return await GetNumericParameter(operation.Code, group, parameter);
        }

        /// <summary>
        /// Gets a numeric parameter for the operation.
        /// </summary>
        /// <param name="operationCode">Operation Id</param>
        /// <param name="group">The group to which the parameter belongs.</param>
        /// <param name="parameter">The parameter to retrieve.</param>
        /// <returns>The parameter value retrieved.</returns>
        public async Task<double> GetNumericParameter(string operationCode, string group, string parameter)
        {
            var opDetMgr = ManagerFactory.GetManager<IOperationDetailManager>();
            var key = new OperationDetailPk()
            {
                Operation = operationCode,
                Type = group,
                Parameter = parameter
            };
            var opDet = opDetMgr.GetByCode(dal.Dal, key);
            var obj = await opDet.GetObjectAsync();
            // A missing row gives 0, so callers cannot tell it apart from a stored value of zero.
            return obj?.VALNUM_OD ?? 0;
        }
    }
}
