/*
 * Conditions that test whether a primary key matches a stored record, by asking a manager for
 * existence through the dal given at construction. Evaluate and EvaluateAsync each call
 * ManagerCreator first, so the creator runs on every evaluation. By default it asks ManagerFactory
 * and turns a factory failure into a configuration error after logging it. The second class fixes
 * the key type to uint.
 */
using System;
using System.Threading.Tasks;
using Id.Common.Condition;
using Id.Common.Factory;
using BriroDor.Base;
using NLog;

namespace BriroDor.Validation
{
    /// <summary>
    /// Condition to check if a data exists
    /// </summary>
    /// <typeparam name="DataType"></typeparam>
    /// <typeparam name="KeyType"></typeparam>
    /// <typeparam name="ManagerType"></typeparam>
    public class DataExistsCondition<DataType, KeyType, ManagerType> : AbstractEvaluable<IPrimaryKey<DataType>>, IAsyncEvaluable<IPrimaryKey<DataType>>
        where DataType : class
        where ManagerType : class, IManager<DataType, KeyType>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        protected ILanteNiaDal dal;

        /// <summary>
        /// Delegate to create data manager
        /// </summary>
        public delegate ManagerType DataManagerCreator();

        public DataManagerCreator ManagerCreator { get; set; }

        public DataExistsCondition(ILanteNiaDal dal)
        {
            this.dal = dal;
            // Only the lambda is stored here, so a missing manager registration surfaces on the
            // first evaluation, not at construction.
            this.ManagerCreator = () =>
            {
                try
                {
                    return ManagerFactory.GetManager<ManagerType>();
                }
                catch (FactoryException e)
                {
                    Logger.Error(e, "Cannot find manager for type {DataType}", typeof(DataType).Name);
                    // The FactoryException is kept as the inner exception, so the original cause
                    // still reaches the caller.
                    throw new System.Configuration.ConfigurationErrorsException("Cannot find data manager", e);
                }
            };
        }

        public DataExistsCondition(ILanteNiaDal dal, DataManagerCreator creator)
        {
            this.dal = dal;
            // A null creator is stored as is, and the failure shows up on the first evaluation.
            this.ManagerCreator = creator;
        }

        public override Boolean Evaluate(IPrimaryKey<DataType> obj)
        {
            return ManagerCreator().CheckIfExists(dal, obj);
        }

        public async Task<Boolean> EvaluateAsync(IPrimaryKey<DataType> obj)
        {
            return await ManagerCreator().CheckIfExistsAsync(dal, obj).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// Variant of DataExistsCondition using uint autoincremet as primary key type
    /// </summary>
    /// <typeparam name="DataType"></typeparam>
    public class DataExistsCondition<DataType> : DataExistsCondition<DataType, uint, IManager<DataType, uint>>
        where DataType : class
    {
        /// <summary>
        /// ManagerType is the interface IManager&lt;DataType, uint&gt; here, so the default creator
        /// asks the factory for that interface.
        /// </summary>
        public DataExistsCondition(ILanteNiaDal dal) : base(dal)
        {
        }

        public DataExistsCondition(ILanteNiaDal dal, DataManagerCreator creator) : base(dal, creator)
        {
        }
    }
}
