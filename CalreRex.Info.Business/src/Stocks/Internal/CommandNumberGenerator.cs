/*
 * Allocates the next document number for a stock command. It looks up the counter type for kind
 * "CDE" and the command's model, then draws the next value from a counter provider scoped to that
 * type and the command's company, returning both the type and the number.
 */
using BriroDor.Base;
using Id.Common.Validation;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Info.Business.Counter;
using CalreRex.Info.Model.Stocks.Command;

namespace CalreRex.Info.Business.Stocks.Internal;

internal class CommandNumberGenerator
{
    private readonly IDalApports dal;

    internal CommandNumberGenerator(IDalApports dal)
    {
        this.dal = dal;
    }

    internal async Task<CommandNumberInfo> CreateDocumentNumber(StockCommandInfo command)
    {
        var counterTypeManager = ManagerFactory.GetManager<IStockCounterTypeManager>();
        var type = await counterTypeManager.DetermineType(dal.Dal, "CDE", command.Model);
        if (type == null)
        {
            // Without a counter type no number can be drawn, so the command fails validation on
            // CODTYP_CS.
            throw new DataValidationException(ValidationResult.Make("CODTYP_CS", "Pas de type de compteur pour ce type de commande"));
        }

        var cpProvider = new StockCounterProvider(dal, type.CODTYP_CS, command.Company);
        await cpProvider.Initialize();
        return new CommandNumberInfo
        {
            DocumentType = type.CODTYP_CS,
            Number = await cpProvider.Next(),
        };
    }
}
