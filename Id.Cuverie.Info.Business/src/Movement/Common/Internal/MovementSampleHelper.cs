/*
 * Loads movements, operations, products, wine tanks, sample groups and sample types, and finds or
 * deletes the samples tied to a movement number. Operations, products, tanks and sample groups and
 * types are read through caches that the constructor builds on dal.Dal, so cached values last as
 * long as this helper instance. Each single-item reader throws InvalidOperationException when its
 * lookup yields null. The sample group and sample type readers instead return null for a null or
 * empty code, so those codes are optional. Movements and samples are queried directly through
 * managers from ManagerFactory, with no caching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Product;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Model.WineTank;
using BriroDor.Base;
using Id.Service.Cache;

namespace Id.Cuverie.Info.Business.Movement.Common.Internal;

internal class MovementSampleHelper
{
  /// <summary>
  /// Each cache is looked up by a key holding only a code: Get yields the mapped info type,
  /// GetRawValue the entity type.
  /// </summary>
  private IInfoCache<OperationKey, operent, OperationInfo> operationCache;

  private IInfoCache<ProductKey, produit, ProductInfo> productCache;

  private IInfoCache<WineTankKey, cuve, WineTankInfo> tankCache;

  private IInfoCache<SampleTypeGroupKey, anagrp, SampleGroupInfo> sampleGroupCache;

  private IInfoCache<SampleTypeKey, anatyp, SampleTypeInfo> sampleTypeCache;

  private IDalCuverie dal;

  internal MovementSampleHelper(IDalCuverie dal)
  {
    this.dal = dal;

    operationCache = new InfoCache<OperationKey, operent, OperationInfo, Data.Entities.Manager.Operation.IOperationManager>(dal.Dal);
    productCache = new InfoCache<ProductKey, produit, ProductInfo, Data.Entities.Manager.Product.IProductManager>(dal.Dal);
    tankCache = new InfoCache<WineTankKey, cuve, WineTankInfo, Data.Entities.Manager.Tank.ITankManager>(dal.Dal);
    sampleGroupCache = new InfoCache<SampleTypeGroupKey, anagrp, SampleGroupInfo, Data.Entities.Manager.Sample.ISampleTypeGroupManager>(dal.Dal);
    sampleTypeCache = new InfoCache<SampleTypeKey, anatyp, SampleTypeInfo, Data.Entities.Manager.Sample.ISampleTypeManager>(dal.Dal);
  }

  internal async Task<MovementInfo> ReadMovement(string mvtNumber)
  {
    // The loader is created per call against the current dal rather than cached.
    IMovementLoader loader = ManagerFactory.GetManager<IMovementManager>().CreateMovementLoader(dal);
    FindOptions opt = new FindOptions();

    opt.AddCriterion(Criteria.Equals(MvtentFields.NUMMVT_MV, mvtNumber));

    // Loads operations and lines with the header and keeps only the first match. When nothing
    // matches, mvt is null, and that null is what gets mapped.
    var mvt = (await loader.LoadMovements(opt, MovementDetailsKind.Operations | MovementDetailsKind.Lines))?.FirstOrDefault();      

    return MapperFacade.Map<Data.Entities.Manager.Movement.MovementData, MovementInfo>(mvt);
  } // end of	ReadMovement

  /// <summary>
  /// Same key and cache as ReadOperation, but returns the stored entity instead of the mapped
  /// OperationInfo.
  /// </summary>
  internal async Task<operent> ReadRawOperation(string operationCode)
  {
    operent op = await operationCache.GetRawValue(new OperationKey { Code = operationCode });

    if (op == null)
    {
      throw new InvalidOperationException("Operation " + operationCode + " cannot be read");
    }

    return op;
  } // end of	ReadRawOperation

  internal async Task<OperationInfo> ReadOperation(string operationCode)
  {
    OperationInfo op = await operationCache.Get(new OperationKey { Code = operationCode });

    if (op == null)
    {
      throw new InvalidOperationException("Operation " + operationCode + " cannot be read");
    }

    return op;
  } // end of	ReadOperation

  internal async Task<ProductInfo> ReadProduct(string product)
  {
    ProductInfo productInfo = await productCache.Get(new Product.ProductKey { Code = product });

    if (productInfo == null)
    {
      throw new InvalidOperationException("Product " + product + " cannot be read");
    }

    return productInfo;
  } // end of	ReadProduct

  /// <summary>
  /// Entity-level counterpart of ReadWineTank, using the same cache and the same not-found
  /// exception.
  /// </summary>
  internal async Task<cuve> ReadRawWineTank(string tank)
  {
    cuve t = await tankCache.GetRawValue(new WineTankKey { Code = tank });
    if (t == null)
    {
      throw new InvalidOperationException("Wine tank " + tank + " cannot be read");
    }

    return t;
  }

  internal async Task<WineTankInfo> ReadWineTank(string tank)
  {
    WineTankInfo t = await tankCache.Get(new WineTankKey { Code = tank });

    if (t == null)
    {
      throw new InvalidOperationException("Wine tank " + tank + " cannot be read");
    }

    return t;
  } // end of	ReadWineTank

  internal async Task<SampleGroupInfo> ReadSampleGroup(string group)
  {
    // An empty code means no group, so it returns null instead of failing the lookup.
    if (string.IsNullOrEmpty(group))
    {
      return null;
    }

    SampleGroupInfo g = await sampleGroupCache.Get(new SampleTypeGroupKey { Code = group });             

    if (g == null)
    {
      throw new InvalidOperationException("Sample group " + group + " cannot be read");
    }

    return g;
  } // end of	ReadSampleGroup

  internal async Task<SampleTypeInfo> ReadSampleType(string type)
  {
    if (string.IsNullOrEmpty(type))
    {
      return null;
    }

    SampleTypeInfo t = await sampleTypeCache.Get(new SampleTypeKey { Code = type });             

    if (t == null)
    {
      throw new InvalidOperationException("Sample type " + type + " cannot be read");
    }

    return t;
  } // end of	ReadSampleType

  /// <summary>
  /// Returns the sample headers whose lot number equals the movement number and whose ECHCAL_AE
  /// field equals "O". Both criteria must hold.
  /// </summary>
  internal async Task<IList<anaeche>> GetSamples(string mvtNumber)
  {
    FindOptions opt = new FindOptions();
    ISampleHeaderManager manager = ManagerFactory.GetManager<ISampleHeaderManager>();

    opt.AddCriterion(Criteria.Equals(AnaecheFields.NUMLOT_AL, mvtNumber));
    opt.AddCriterion(Criteria.Equals(AnaecheFields.ECHCAL_AE, "O"));

    return await manager.GetAllAsync(dal.Dal, opt);

  } // end of	GetSamples

  internal async Task DeleteSamples(ICollection<string> sampleNumbers)
  {
    // Returning early on a null or empty collection means no query is built with an empty In list.
    if (sampleNumbers == null || sampleNumbers.Count == 0)
    {
      return;
    }

    FindOptions opt = new FindOptions();

    // This single options object, filtered on the header's sample-number field, is reused for both
    // the detail and the header deletes.
    opt.AddCriterion(Criteria.In(AnaecheFields.NUMECH_AE, sampleNumbers));

    var detailsManager = ManagerFactory.GetManager<ISampleDetailManager>();

    // Details are deleted first, then headers, each matched by the same sample numbers.
    await detailsManager.DeleteAllAsync(dal.Dal, opt);

    var sampleManager = ManagerFactory.GetManager<ISampleHeaderManager>();

    await sampleManager.DeleteAllAsync(dal.Dal, opt);
  } // end of	DeleteSamples

} // end of	MovementSampleHelper
