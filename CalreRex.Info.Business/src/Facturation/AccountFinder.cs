/*
 * Chooses the company bank account for a buyer, billing model and division. Accounts are read once
 * and mapped into CompanyBankAccountInfo objects, and an ordered list of matching rules is built
 * lazily, either from stored algorithm rows or, when there are none, from seven built-in rules.
 * Find tries the rules in order: each rule names which of the three values must match, the others
 * must be empty on the account, and the account must be flagged default for data. The first hit
 * wins; with no hit the company default account is returned, or null if none is flagged.
 */
using Id.Common.Query;
using BriroDor.Base;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Info.Model.Facturation;
using System.Collections;
using CalreRex.Data.Entities.Model;
using System.Linq;

namespace CalreRex.Info.Business.Facturation;

public class AccountFinder
{
  ILanteNiaDal dal;
  IList<CompanyBankAccountInfo> Comptes;
  /// <summary>
  /// Built on the first read of Value, so the rules are loaded once per finder and every later Find
  /// awaits the same task.
  /// </summary>
  Lazy<Task<AccountFindingParametersManager>> Parameters;

  public AccountFinder(ILanteNiaDal dal)
  {
    this.dal = dal;
    Parameters = new Lazy<Task<AccountFindingParametersManager>>(async () =>
    {
      var manager = new AccountFindingParametersManager(this.dal);
      await manager.Load();
      return manager;
    });
  }

  private async Task LoadAccounts()
  {
    // Accounts stay cached for the life of the finder, so changes made in storage afterwards are
    // not seen.
    if (Comptes != null)
      return;

    var comptes = await ManagerFactory.GetManager<ICompanyBankAccountManager>().GetAllAsync(dal);
    Comptes = Id.Common.Mapping.MapperFacade.MapList<pbnqsoc, CompanyBankAccountInfo>(comptes);
  }

  public async Task<CompanyBankAccountInfo> Find(string buyer, string model, string division)
  {
    await LoadAccounts();

    foreach (var f in (await Parameters.Value).Parameters)
    {
      var res = FindAccount(f, buyer, model, division);
      if (res != null)
        return res;
    }

    return Comptes.FirstOrDefault(x => x.IsCompanyDefault.Equals(true));
  }

  CompanyBankAccountInfo FindAccount(AccountFindingParameters prm, string buyer, string model, string division)
  {
    // Example: rule (true, false, true) with buyer B and division D matches an account whose
    // recipient is B, billing model is empty and ventilation is D.
    return Comptes.FirstOrDefault(x =>
    x.Recipient.Equals(prm.WithBuyer ? buyer : string.Empty)
    && x.BillingModel.Equals(prm.WithModel ? model : string.Empty)
    && x.RibVentilation.Equals(prm.WithDivision ? division : string.Empty)
    && x.IsDefaultForData.Equals(true));
  }
}

internal class AccountFindingParameters
{
  public bool WithBuyer { get; set; }

  public bool WithModel { get; set; }

  public bool WithDivision { get; set; }

  public AccountFindingParameters()
  {
  }

  public AccountFindingParameters(bool buyer, bool model, bool division)
  {
    WithBuyer = buyer;
    WithModel = model;
    WithDivision = division;
  }
}

internal class AccountFindingParametersManager
{
  public IList<AccountFindingParameters> Parameters { get; private set; }

  ILanteNiaDal dal;

  public AccountFindingParametersManager(ILanteNiaDal dal)
  {
    this.dal = dal;
  }

  public async Task Load()
  {
    Parameters = new List<AccountFindingParameters>();
    foreach (var p in await ManagerFactory.GetManager<ICompanyBankAccountAlgorithmManager>().GetAllAsync(dal))
    {
      Parameters.Add(new AccountFindingParameters
      {
        WithBuyer = p.DESTIN_AR,
        WithModel = p.MODFAC_AR,
        WithDivision = p.VNTRIB_AR
      });
    }
    // The built-in order tries every rule that checks the model before those that do not; no rule
    // checks nothing, so that case falls to the company default in Find.
    if (Parameters.Count == 0)
    {
      Parameters.Add(new AccountFindingParameters(true, true, true));
      Parameters.Add(new AccountFindingParameters(true, true, false));
      Parameters.Add(new AccountFindingParameters(false, true, true));
      Parameters.Add(new AccountFindingParameters(false, true, false));
      Parameters.Add(new AccountFindingParameters(true, false, true));
      Parameters.Add(new AccountFindingParameters(true, false, false));
      Parameters.Add(new AccountFindingParameters(false, false, true));
    }
  }
}
