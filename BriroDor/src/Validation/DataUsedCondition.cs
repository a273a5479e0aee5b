/*
 * Asks whether any TargetDataTp record matches values read from an object T. Each KeyAccessor
 * pairs candidate column names with a function that reads one value from the object. It turns them
 * into one equality criterion, or an OR of equalities. DataUsedCondition joins the accessors'
 * criteria with AND or OR, puts them in FindOptions, and has a manager check through the dal
 * whether any record matches. A manager is created on each evaluation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Id.Common.Condition;
using Id.Common.Factory;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using NLog;

namespace BriroDor.Validation
{
    /// <summary>
    /// Column names that may each hold the key. The implicit conversion lets a plain string stand
    /// where candidates are expected, such as the first item of a tuple.
    /// </summary>
    public class KeyCandidates
    {
        public IList<string> Keys { get; set; }

        public KeyCandidates(IEnumerable<string> keys)
        {
            // ToList copies the sequence, so later changes to the source do not alter Keys. A null
            // sequence throws.
            Keys = keys.ToList();
        }

        public KeyCandidates(params string[] keys)
        {
            Keys = ((string[])keys).ToList();
        }

        public static implicit operator KeyCandidates(string str)
        {
            return new KeyCandidates(new string[] { str }.ToList());
        }
    }

    public class KeyAccessor<T> where T : class
    {
        public KeyCandidates Keys { get; set; }

        public Func<T, object> Accessor { get; set; }

        public KeyAccessor(KeyCandidates keys, Func<T, object> accessor)
        {
            Keys = keys;
            Accessor = accessor;
        }

        public IQueryCriterion CreateCriterion(T obj)
        {
            // With one candidate the result is a single equality. With candidates A and B and a
            // value of 5, the result is Or(A = 5, B = 5), so either column may match.
            if (Keys.Keys.Count == 1)
            {
                return Criteria.Equals(Keys.Keys[0], Accessor(obj));
            }

            var crit = new Or();
            // Accessor is called once per candidate, and the value is not cached. An empty Keys
            // list also reaches this loop and yields an Or with no members.
            foreach (var key in Keys.Keys)
            {
                crit.Add(Criteria.Equals(key, Accessor(obj)));
            }

            return crit;
        }
    }

    public class DataUsedCondition<T, TargetDataTp, KeyType, ManagerType> : AbstractEvaluable<T>, IAsyncEvaluable<T>
        where T : class
        where TargetDataTp : class 
        where ManagerType : class, IManager<TargetDataTp, KeyType>
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private ILanteNiaDal dal;

        private IList<KeyAccessor<T>> keysAccessor;

        public delegate ManagerType DataManagerCreator();

        /// <summary>
        /// Both constructor chains overwrite this, so the initializer value only applies before a
        /// constructor body runs.
        /// </summary>
        private ConditionCombine combine = ConditionCombine.And;

        public DataManagerCreator ManagerCreator { get; set; }

        public DataUsedCondition(ILanteNiaDal dal, params KeyAccessor<T>[] keysAccessor) : this(dal, ConditionCombine.And, keysAccessor)
        {
        }

        public DataUsedCondition(ILanteNiaDal dal, ConditionCombine combine, params KeyAccessor<T>[] keysAccessor)
        {
            this.dal = dal;
            // The params array is copied, so changing the caller's array later leaves the
            // condition unchanged.
            this.keysAccessor = new List<KeyAccessor<T>>(keysAccessor);
            this.ManagerCreator = GetDefaultManagerCreator();
            this.combine = combine;
        }

        public DataUsedCondition(ILanteNiaDal dal, params (KeyCandidates, Func<T, object>)[] keysAccessor) : this(dal, ConditionCombine.And, keysAccessor)
        {
        }

        public DataUsedCondition(ILanteNiaDal dal, ConditionCombine combine, params (KeyCandidates, Func<T, object>)[] keysAccessor)
        {
            this.dal = dal;
            this.keysAccessor = new List<KeyAccessor<T>>();
            // Each tuple becomes a KeyAccessor: Item1 holds the candidate columns and Item2 the
            // value reader.
            foreach (var t in keysAccessor)
            {
                this.keysAccessor.Add(new KeyAccessor<T>(t.Item1, t.Item2));
            }
            this.ManagerCreator = GetDefaultManagerCreator();
            this.combine = combine;
        }

        /// <summary>
        /// Unlike DataExistsCondition, a factory failure here is logged and rethrown as
        /// ApplicationException, with the FactoryException kept as its inner exception.
        /// </summary>
        private DataManagerCreator GetDefaultManagerCreator()
        {
            return () =>
            {
                try
                {
                    return ManagerFactory.GetManager<ManagerType>();
                }
                catch (FactoryException e)
                {
                    Logger.Error(e, "Cannot find manager for type {DataType}", typeof(TargetDataTp).Name);
                    throw new ApplicationException("Cannot find data manager", e);
                }
            };
        }

        public override bool Evaluate(T obj)
        {
            // Options are rebuilt on every call, because the criteria embed values read from this
            // particular object.
            FindOptions options = CreateCheckOptions(obj);

            return this.ManagerCreator().CheckIfExists(dal, options);
        }

        public async Task<bool> EvaluateAsync(T obj)
        {
            FindOptions options = CreateCheckOptions(obj);

            return await this.ManagerCreator().CheckIfExistsAsync(dal, options).ConfigureAwait(false);
        }

        private FindOptions CreateCheckOptions(T obj)
        {
            var options = new FindOptions();
            // The composite wraps the criteria even when there is only one accessor. With And and
            // accessors for columns X and Y, reading 3 and 7, the filter becomes And(X = 3, Y =
            // 7).
            AbstractCompositeCriterion criterion = null;
            if (combine == ConditionCombine.And)
            {
                criterion = new And();
            }
            else
            {
                criterion = new Or();
            }
            foreach (var key in keysAccessor)
            {
                criterion.Add(key.CreateCriterion(obj));
            }
            options.AddCriterion(criterion);
            return options;
        }
    }

    /// <summary>
    /// Variant of DataUserCondition with uint as primary key type
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="TargetDataTp"></typeparam>
    public class DataUsedCondition<T, TargetDataTp> : DataUsedCondition<T, TargetDataTp, uint, IManager<TargetDataTp, uint>>
        where T : class
        where TargetDataTp : class
    {
        /// <summary>
        /// ManagerType is the interface IManager&lt;TargetDataTp, uint&gt; here, so the default
        /// creator asks the factory for that interface.
        /// </summary>
        public DataUsedCondition(ILanteNiaDal dal, ConditionCombine combine, params KeyAccessor<T>[] keysAccessor) : base(dal, combine, keysAccessor)
        {
        }

        public DataUsedCondition(ILanteNiaDal dal, params KeyAccessor<T>[] keysAccessor) : base(dal, keysAccessor)
        {
        }

        public DataUsedCondition(ILanteNiaDal dal, ConditionCombine combine, params (KeyCandidates, Func<T, object>)[] keysAccessor) : base(dal, combine, keysAccessor)
        {
        }

        public DataUsedCondition(ILanteNiaDal dal, params (KeyCandidates, Func<T, object>)[] keysAccessor) : base(dal, keysAccessor)
        {
        }
    }
}
