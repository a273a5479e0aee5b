/*
 * Recomputes the running volume of one tank for one product after each validated movement line. It
 * loads the tank from the context and stops unless BELOND_CU is "D" and ACTIVE_CU is "O". It
 * fetches the matching lines in chronological order and replays them from zero, storing the
 * running total on the origin or destination side of each line. It then saves all the lines back
 * in one call.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Center.PressCenter;

public class TankVolumeUpdater
{
    private IDalCuverie dal;
        
    public TankVolumeUpdater(IDalCuverie dal)
    {
        this.dal = dal;
    }

    public async Task UpdateFinalVolume(TankContext context, string product)
    {
        cuve tank = await context.GetWineTank();

        if (tank == null || !string.Equals(tank.BELOND_CU, "D"))
        {
            return;
        }

        if (!string.Equals(tank.ACTIVE_CU, "O"))
        {
            return;
        }
            
        IList<mvtlig> mouvementLines = await GetLinesForFinalVolume(tank.CODCUV_CU, product);

        // The replay starts from an empty tank, so a line's stored volume reflects only the
        // validated lines before it in the query's order.
        decimal currentVolume = 0.0m;
        string currentTank = tank.CODCUV_CU;
            
        foreach (mvtlig mouvementLine in mouvementLines)
        {
            // A line where the tank is both origin and destination updates both sides. For
            // example, starting from 0, an inflow of 100 stores 100 in VOFDES_ML, and a later
            // outflow of 30 stores 70 in VOFORI_ML.
            if("K".Equals(mouvementLine.TYPORI_ML) &&currentTank.Equals(mouvementLine.CODORI_ML) && product.Equals(mouvementLine.PROORI_ML))
            {
                currentVolume -= (decimal)mouvementLine.VOLUME_ML;
                // Only the stored figure is rounded to two decimals. The running total keeps full
                // decimal precision, so rounding does not build up across lines.
                mouvementLine.VOFORI_ML = (double)Math.Round(currentVolume, 2);
            }

            if ("K".Equals(mouvementLine.TYPDES_ML) && currentTank.Equals(mouvementLine.CODDES_ML) && product.Equals(mouvementLine.PRODES_ML))
            {
                currentVolume += (decimal)mouvementLine.VOLUME_ML;
                mouvementLine.VOFDES_ML = (double)Math.Round(currentVolume, 2);
            }
        }
            
        await ManagerFactory.GetManager<IMovementLineManager>().UpdateAllAsync(dal.Dal, mouvementLines);
    }

    private async Task<IList<mvtlig>> GetLinesForFinalVolume(string tank, string product)
    {
        var options = new Id.Common.Query.FindOptions();
        // Only validated lines count toward the running volume.
        options.AddCriterion( Id.Common.Query.Criteria.Criteria.Equals(MvtligFields.VALIDE_ML, Id.Common.Mapping.MappingTools.BoolToString(true)));

        options.AddCriterion(Id.Common.Query.Criteria.Criteria.Or(
            Id.Common.Query.Criteria.Criteria.And(
                Id.Common.Query.Criteria.Criteria.Equals(MvtligFields.TYPORI_ML, "K"),
                Id.Common.Query.Criteria.Criteria.Equals(MvtligFields.CODORI_ML, tank),
                Id.Common.Query.Criteria.Criteria.Equals(MvtligFields.PROORI_ML, product)
            ),
            Id.Common.Query.Criteria.Criteria.And(
                Id.Common.Query.Criteria.Criteria.Equals(MvtligFields.TYPDES_ML, "K"),
                Id.Common.Query.Criteria.Criteria.Equals(MvtligFields.CODDES_ML, tank),
                Id.Common.Query.Criteria.Criteria.Equals(MvtligFields.PRODES_ML, product)
            )));
            
        // The running total is only meaningful in this order: operation date, time, then movement,
        // operation and line numbers to break ties.
        options.AddToOrderBy(MvtligFields.DATOPE_MO, MvtligFields.HEUOPE_MO, MvtligFields.NUMMVT_MV, MvtligFields.NUMOPE_MO, MvtligFields.NUMLIG_ML );
            
        return await ManagerFactory.GetManager<IMovementLineManager>().GetAllAsync(dal.Dal, options);
    }
}
