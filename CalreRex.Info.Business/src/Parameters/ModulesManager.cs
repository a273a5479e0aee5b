/*
 * Keeps, per tenant, a table of application modules and whether each is turned on, read from the
 * MODULE_* parameters. GetInstance builds one instance per tenant name the first time it is
 * requested, loading the parameters through Initialize before storing it, and returns that cached
 * instance on later calls. Callers then query it with HasModule, GetModules or CheckModule using
 * the short module codes such as "VDG", not the parameter names.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using BriroDor.Base;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;

namespace CalreRex.Info.Business.Parameters;

/// <summary>
/// Gestion des modules activées
/// </summary>
public sealed class ModulesManager
{
  /// <summary>
  /// One semaphore per tenant name, so building one tenant's instance does not block callers for
  /// other tenants.
  /// </summary>
  private static readonly ConcurrentDictionary<string, SemaphoreSlim> Semaphores = new ConcurrentDictionary<string, SemaphoreSlim>();

  private static readonly ConcurrentDictionary<string, ModulesManager> Instances = new ConcurrentDictionary<string, ModulesManager>();

  private IDictionary<string, Module> modules;

  private TenantInfo tenant;

  private ModulesManager(TenantInfo tenant)
    : base()
  {
    this.tenant = tenant;
  }

  public static async Task<ModulesManager> GetInstance(TenantInfo tenant)
  {
    // A tenant with a null Name and one named "" map to the same key and therefore share the same
    // instance.
    var key = tenant.Name ?? string.Empty;

    // Quick path: instance already built
    if (Instances.TryGetValue(key, out var existing))
      return existing;

    // Slow path: synchronize per tenant
    var semaphore = GetSemaphore(tenant);
    await semaphore.WaitAsync();
    try
    {
      // Double-checked locking: another thread may have built it while we waited
      if (Instances.TryGetValue(key, out var built))
        return built;

      var instance = new ModulesManager(tenant);
      await instance.Initialize();

      // The instance is stored only after Initialize has finished, so the fast path never returns
      // a half-loaded one; if Initialize throws, nothing is cached and a later call tries again.
      Instances[key] = instance;
      return instance;
    }
    finally
    {
      // Released in finally so that a failing load does not leave the tenant's semaphore held and
      // block every later caller.
      semaphore.Release();
    }
  }

  private static SemaphoreSlim GetSemaphore(TenantInfo tenant)
  {
    var key = tenant.Name ?? string.Empty;
    // SemaphoreSlim(1) allows a single holder, which makes the slow path a per-tenant lock.
    return Semaphores.GetOrAdd(key, _ => new SemaphoreSlim(1));
  }

  public async Task Initialize()
  {
    // Opens a DAL wrapper for this instance's tenant and disposes of it once loading ends.
    using (var dal = ManagerFactory.GetDalWrapper<IDalApports>("DalApportsWrapper", tenant))
      await Initialize(dal.Dal);
  }

  public async Task Initialize(ILanteNiaDal dal)
  {
    var manager = ManagerFactory.GetManager<IParameterManager>();
    // Chargement de tous les MODULE_*
    var ppargens = await manager.GetQuery(dal).Where(p => p.CODPAR_PG.StartsWith("MODULE_")).ToListAsync();
    // The dictionary is replaced, so calling Initialize again rebuilds every module state from the
    // current parameters.
    modules = new Dictionary<string, Module>();
    ReadModule(ppargens, "MODULE_VENDANGE", "VDG", "Vendanges");
    ReadModule(ppargens, "MODULE_SUIVIEXP", "EXP", "Expéditions");
    ReadModule(ppargens, "MODULE_DRECOLTE", "DRC", "Déclaration de récolte");
    ReadModule(ppargens, "MODULE_FACTURAT", "FAC", "Facturation");
    ReadModule(ppargens, "MODULE_INTRFCPT", "CPT", "Interface comptable");
    ReadModule(ppargens, "MODULE_LIENSGRT", "SOLRINEX", "Gestion Relation Tiers");
    ReadModule(ppargens, "MODULE_LIENSGFA", "GFA", "Import des tiers depuis GFA");
    ReadModule(ppargens, "MODULE_LIENSCUV", "CUV", "Liens Cuverie");
    ReadModule(ppargens, "MODULE_BON_ROSE", "BRO", "Gestion des bons roses");
    ReadModule(ppargens, "MODULE_GEST_PAN", "PAN", "Gestion des caisses");
    ReadModule(ppargens, "MODULE_GEST_DAP", "DAP", "Gestion DAP");
    ReadModule(ppargens, "MODULE_DEMATFAC", "DMT", "Dématérialisation des factures");
    ReadModule(ppargens, "MODULE_GSTSTOCK", "STK", "Gestion des stocks");
    ReadModule(ppargens, "MODULE_FACSTOCK", "FSK", "Gestion des stocks avec facturation");
    ReadModule(ppargens, "MODULE_REFLOMAR", "RLM", "Référence lot/marc");
    ReadModule(ppargens, "MODULE_IMPEXCUV", "IEX", "Import des expéditions depuis cuverie");
    ReadModule(ppargens, "MODULE_MOBILITE", "MBL", "Mobilité");
    ReadModule(ppargens, "MODULE_MOBICUEI", "MCU", "Mobilité cueillette");
    ReadModule(ppargens, "MODULE_PRELVSDD", "SDD", "Prélèvements SDD");
    ReadModule(ppargens, "MODULE_CAPITSOC", "KSO", "Capital social");
    ReadModule(ppargens, "MODULE_RGSCPSOC", "RCS", "Registre du capital social");
    ReadModule(ppargens, "MODULE_NUMCHARR", "CHR", "Gestion du numéro de charroi");
    ReadModule(ppargens, "MODULE_INTERFM3", "IM3", "Interfaces M3");
    ReadModule(ppargens, "MODULE_EXTRANET", "XTR", "Exports pour extranet");
    ReadModule(ppargens, "MODULE_LAISSPAS", "LPS", "Gestion des laissez-passer");
    ReadModule(ppargens, "MODULE_ECHANAPP", "APX", "Échange d'apports");
    ReadModule(ppargens, "MODULE_SALESFRC", "SLF", "Salesforce");
    ReadModule(ppargens, "MODULE_SUIVIQUA", "SQU", "Suivi qualité");
    ReadModule(ppargens, "MODULE_XCLEANFE", "CFE", "Clean FE");
    ReadModule(ppargens, "MODULE_SUIVIEQU", "SEQ", "Suivi des équipes");
  }

  private void ReadModule(IList<Data.Entities.Model.ppargen> modulesList, string param, string code, string description)
  {
    // Removing first lets Add succeed even if the code was already present.
    modules.Remove(code);
    var module = modulesList.FirstOrDefault(p => p.CODPAR_PG.Equals(param));
    // A module is active only when its parameter value is exactly "1"; a missing parameter, null,
    // "0" or any other text leaves it off.
    var activated = "1".Equals(module?.VALEUR_PG);
    modules.Add(code, new Module()
    {
      Code = code,
      Parameter = param,
      Description = description,
      IsActivated = activated
    });
  }

  /// <summary>
  ///  Liste des modules activés
  /// </summary>
  public IList<string> GetModules()
  {
    // Only the codes of active modules are returned; for example, with only MODULE_VENDANGE set to
    // "1", the list holds just VDG.
    IList<string> list = new List<string>();
    foreach (var item in modules)
    {
      if (item.Value.IsActivated)
        list.Add(item.Key);
    }
    return list;
  }

  /// <summary>
  /// Modules activé ?
  /// </summary>
  /// <param name="mod">Code du module</param>
  /// <returns>Boolean</returns>
  public bool HasModule(string mod)
  {
    Module module = null;
    // An unknown code returns false rather than throwing.
    return modules.TryGetValue(mod, out module) && module.IsActivated;
  }

  /// <summary>
  /// Vérifier si le module est activé. Renvoi une exception si non activé
  /// </summary>
  /// <param name="mod">Code du module</param>
  /// <exception cref="InvalidOperationException"></exception>
  public void CheckModule(string mod)
  {
    // For an unknown code GetDescription returns null, so the message shows an empty module name.
    if (!HasModule(mod))
      throw new InvalidOperationException("Module '" + GetDescription(mod) + "' désactivé");
  }

  /// <summary>
  /// Description du module
  /// </summary>
  private string GetDescription(string mod)
  {
    if (modules.ContainsKey(mod))
      return modules[mod].Description;
    return null;
  }

  internal class Module
  {
    public string Code { get; set; }

    public string Parameter { get; set; }

    public string Description { get; set; }

    public bool IsActivated { get; set; }
  }
}
