/*
 * Adds no members of its own: it closes BasicDataReader over OperationInfo, operent and uint, and
 * its constructor only passes the database to that base, so all behaviour comes from the base.
 */
using Id.Service.Base;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Mapping;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Business.Operation
{
    public class OperationWorker : BasicDataReader<OperationInfo, operent, uint>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dal">The database.</param>
        public OperationWorker(IDalCuverie dal) : base(dal)
        {
        }
    }
}
