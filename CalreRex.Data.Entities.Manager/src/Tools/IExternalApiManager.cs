/*
 * Declares one async call building an ApiDefinition from a parameter name.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Tools;

public interface IExternalApiManager : IManager<papient, uint>
{
    Task<ApiDefinition> GetFromParameter(ILanteNiaDal dal, string param);
}
