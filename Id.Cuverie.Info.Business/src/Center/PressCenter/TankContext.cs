/*
 * Carries one tank code and an optional cut-off instant, and loads the tank record and its
 * informations at that instant only when first needed, keeping each for later calls on the same
 * object. GetProduct and GetVolume both read the one cached informations object, so they always
 * agree.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.WineTank;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Center.PressCenter;

public class TankContext {

  private IDalCuverie dal;
  private cuve? wineTank;
  private WineTankInformations? tankInformations;
  public string TankCode { get; init; }
  public DateTime? MaxInstant { get; set; }


  /// <summary>
  /// MaxInstant is read only on the first GetTankInformations call; changing it afterwards does not
  /// refresh the cached informations.
  /// </summary>
  public TankContext(IDalCuverie dal, string tankCode, DateTime? maxInstant = default) {
    this.dal = dal;
    TankCode = tankCode;
    MaxInstant = maxInstant;
  }

  public async Task<cuve?> GetWineTank() {
    // A tank that is not found leaves the field null, so the lookup runs again on the next call.
    if (wineTank == null) {
      var manager = ManagerFactory.GetManager<ITankManager>();
      wineTank = await manager.GetByCode(dal.Dal, new TankPk { Code = TankCode})
        .GetObjectAsync();
    }
    return wineTank;
  }

  public async Task<WineTankInformations> GetTankInformations() {
    if(tankInformations == null) {
      var provider = new WineTankInformationsProvider(dal);
      var wineTank = await GetWineTank();
      tankInformations = await provider.GetInformationsAtDate(wineTank, MaxInstant);
    }
    return tankInformations;
  }

  public async Task<string?> GetProduct() {
    return (await GetTankInformations()).ProductValidMovements;
  }

  public async Task<decimal> GetVolume() {
    return (await GetTankInformations()).VolumeValidMovements;
  }
}
