/*
 * Declares stock command handling over pcstent: creating and deleting commands through a DAL, and
 * producing an ICommandLoader that reads them back.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Stocks.Command;

public interface ICommandHeaderManager : IManager<pcstent, uint>
{
    Task CreateCommandAsync(ILanteNiaDal dal, FullCommandData data);

    Task DeleteCommandAsync(ILanteNiaDal dal, string identifier);

    /// <summary>
    /// ICommandLoader's methods take no DAL parameter, so this factory is the place the DAL is
    /// passed.
    /// </summary>
    ICommandLoader CreateCommandLoader(ILanteNiaDal dal);
}

public interface ICommandLoader
{
    Task<IList<FullCommandData>> LoadCommands(CommandFilter filters, bool withDetails);

    /// <summary>
    /// Nullable: no command may match the identifier.
    /// </summary>
    Task<FullCommandData?> LoadCommand(string identifier, bool withDetails);
}
