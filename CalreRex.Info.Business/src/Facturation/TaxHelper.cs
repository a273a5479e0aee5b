/*
 * Reads a third's VAT settings for one of four roles and decides whether a date falls under VAT.
 * GetVatParameters fetches the third by code, copies that role's four columns into a VatParameters
 * and caches it per role and code in this instance, so repeated calls skip storage. IsSubjectToVat
 * then needs only that object and the date.
 */
using Id.Common.Query;
using BriroDor.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Info.Model.Facturation;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace CalreRex.Info.Business.Facturation;

public class TaxHelper
{
  /// <summary>
  /// As a record, two keys with the same role and code are equal, which is what lets the dictionary
  /// find a cached entry.
  /// </summary>
  record ThirdKey(InvoicedThirdType ThirdType, string ThirdCode);

  ILanteNiaDal dal;
  IDictionary<ThirdKey, VatParameters> vatParams; // Key: ThirdType-ThirdCode

  public TaxHelper(ILanteNiaDal dal)
  {
    this.dal = dal;
    vatParams = new Dictionary<ThirdKey, VatParameters>();
  }

  public async Task<VatParameters> GetVatParameters(InvoicedThirdType thirdType, string thirdCode)
  {
    var key = new ThirdKey(thirdType, thirdCode);
    if (!vatParams.ContainsKey(key))
    {
      var third = await ManagerFactory.GetManager<IThirdManager>().GetByCode(dal, new ThirdPk { Code = thirdCode })
        .GetObjectAsync();
      var param = new VatParameters();
      // A role outside the four cases keeps the defaults (not subject, no start date), and that
      // result is cached too.
      switch (thirdType)
      {
        case InvoicedThirdType.Harvester:
          param.VatSubject = third.ASJTVA_TI;
          param.StartDate = third.ASJAND_TI;
          param.VatSuspension = third.ASJSUT_TI;
          param.Mode = third.ASJMOD_TI;
          break;
        case InvoicedThirdType.Press:
          param.VatSubject = third.PREASJ_TI;
          param.StartDate = third.PREASD_TI;
          param.VatSuspension = third.PRESUT_TI;
          param.Mode = third.PREASM_TI;
          break;
        case InvoicedThirdType.Recipient:
          param.VatSubject = third.DSTASJ_TI;
          param.StartDate = third.DSTASD_TI;
          param.VatSuspension = third.DSTSUT_TI;
          param.Mode = third.DSTASM_TI;
          break;
        case InvoicedThirdType.Broker:
          param.VatSubject = third.COUASJ_TI;
          param.StartDate = third.COUASD_TI;
          param.VatSuspension = third.COUSUT_TI;
          param.Mode = third.COUASM_TI;
          break;
      }
      vatParams.Add(key, param);
    }

    return vatParams[key];
  }

  public bool IsSubjectToVat(VatParameters param, DateOnly date)
  {
    bool res = false;
    // With the flag set, the start date is when VAT begins, so a date on or after it gives true;
    // with the flag clear, only dates before it give true. With no start date the result is true
    // whatever the flag.
    if (param.VatSubject)
    {
      if (param.StartDate != null)
      {
        if ((date >= param.StartDate))
          res = true;
        else
          res = false;
      }
      else
        res = true;
    }
    else
    {
      if (param.StartDate != null)
      {
        if (date < param.StartDate)
          res = true;
        else
          res = false;
      }
      else
        res = true;
    }
    return res;
  }

  public class VatParameters
  {
    public bool VatSubject { get; set; }
    public DateOnly? StartDate { get; set; }
    public bool VatSuspension { get; set; }
    public string Mode { get; set; }
  }
}
