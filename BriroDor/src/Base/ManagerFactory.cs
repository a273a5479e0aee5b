using System;
using Id.Common.Factory;
using Id.Common.Tools;

namespace BriroDor.Base
{
    /// <summary>
    /// This factory is in charge of the method to create manager. It uses the AutofacFactory class to create manager.
    /// This class is the only one allow to create manager in the Idof design pattern usage.
    /// </summary>
    public sealed class ManagerFactory
    {
        /// <summary>
        /// A default Dal instance
        /// </summary>
        /// <returns></returns>
        [Obsolete("Use DalWrapper instead")]
        public static ILanteNiaDal GetDal()
        {
            // A new factory is made on each call; the caller owns and must dispose the returned
            // dal.
            IFactory<ILanteNiaDal> iFactory = new AutofacFactory<ILanteNiaDal>();
            return iFactory.Create();
        }

        /// <summary>
        /// Create a manager based on the configuration name
        /// This method needs an Autofac configuration and some bootstrapping
        /// see Prerequis for third party library.
        /// </summary>
        /// <param name="name">The name as defined in the autofac configuration. (can be seen as group). It is also called Tag.</param>
        /// <returns></returns>
        [Obsolete("Use DalWrapper instead")]
        public static ILanteNiaDal GetDal(String name)
        {
            IFactory<ILanteNiaDal> iFactory = new AutofacFactory<ILanteNiaDal>();
            return iFactory.Create(name);
        }

        /// <summary>
        /// Create a manager based on the configuration name
        /// This method needs an Autofac configuration and some bootstrapping
        /// see Prerequis for third party library.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name">The name as defined in the autofac configuration. (can be seen as group). It is also called Tag.</param>
        /// <returns></returns>
        public static T GetDalWrapper<T>(String name, TenantInfo tenant) where T : IDalWrapper
        {
            // The tenant is passed to the factory so the wrapper it creates is built for that
            // tenant; name picks the tagged registration.
            IFactory<T> iFactory = new AutofacFactory<T>(tenant);
            return iFactory.Create(name);
        }

        /// <summary>
        /// A default Manager instance
        /// </summary>
        /// <typeparam name="ManagerType"></typeparam>
        /// <returns></returns>
        public static ManagerType GetManager<ManagerType>() where ManagerType : class
        {
            // Each call builds a new factory and resolves again; callers that need the same
            // manager repeatedly should keep the instance.
            IFactory<ManagerType> iFactory = new AutofacFactory<ManagerType>();
            return iFactory.Create();
        }

        /// <summary>
        /// A default Manager instance with parameters
        /// </summary>
        /// <typeparam name="ManagerType"></typeparam>
        /// <returns></returns>
        public static ManagerType GetManager<ManagerType>(params Object[] prms) where ManagerType : class
        {
            // The parameters go to the factory for resolving the manager, so their order and types
            // must match what the registration expects.
            IFactory<ManagerType> iFactory = new AutofacFactory<ManagerType>(prms);
            return iFactory.Create();
        }

        /// <summary>
        /// Create a manager based on the configuration name
        /// This method needs an Autofac configuration and some bootstrapping
        /// see Prerequis for third party library.
        /// </summary>
        /// <param name="name">The name as defined in the autofac configuration. (can be seen as group). It is also called Tag.</param>
        /// <returns></returns>
        public static ManagerType GetManagerByName<ManagerType>(String name) where ManagerType : class
        {
            IFactory<ManagerType> iFactory = new AutofacFactory<ManagerType>();
            return iFactory.Create(name);
        }

        /// <summary>
        /// Create a manager based on the configuration name
        /// This method needs an Autofac configuration and some bootstrapping
        /// see Prerequis for third party library.
        /// </summary>
        /// <param name="name">The name as defined in the autofac configuration. (can be seen as group). It is also called Tag.</param>
        /// <returns></returns>
        public static ManagerType GetManagerByName<ManagerType>(String name, params Object[] prms) where ManagerType : class
        {
            IFactory<ManagerType> iFactory = new AutofacFactory<ManagerType>(prms);
            return iFactory.Create(name);
        }

        /// <summary>
        /// Create a Cache for a particular manager type with generic key type
        /// </summary>
        /// <typeparam name="DataType"></typeparam>
        /// <typeparam name="DataKeyType"></typeparam>
        /// <typeparam name="ManagerType"></typeparam>
        /// <param name="dal"></param>
        /// <returns></returns>
        public static ICache<IPrimaryKey<DataType>, DataType> CreateDataCache<DataType, DataKeyType, ManagerType>(ILanteNiaDal dal)
            where DataType : class
            where ManagerType : class, IManager<DataType, DataKeyType>
        {
            // One cache per call; the entries belong to this cache and the dal it was given.
            Cache<IPrimaryKey<DataType>, DataType> cache = new Cache<IPrimaryKey<DataType>, DataType>();

            ManagerType manager = GetManager<ManagerType>();
            // The manager is resolved once here and captured with the dal, so the cache must not
            // outlive the dal; misses load by key asynchronously.
            cache.OnMiss = async key => { return await manager.GetByCode(dal, key).GetObjectAsync().ConfigureAwait(false); };

            return cache;
        }


        /// <summary>
        /// Create a Cache for a particular manager type with uint as key type
        /// </summary>
        /// <typeparam name="DataType"></typeparam>
        /// <typeparam name="ManagerType"></typeparam>
        /// <param name="dal"></param>
        /// <returns></returns>
        public static ICache<IPrimaryKey<DataType>, DataType> CreateDataCache<DataType, ManagerType>(ILanteNiaDal dal)
            where DataType : class
            where ManagerType : class, IManager<DataType, uint>
        {
            // Shortcut for the common case of uint autoincrement keys.
            return CreateDataCache<DataType, uint, ManagerType>(dal);
        }
    }
}
