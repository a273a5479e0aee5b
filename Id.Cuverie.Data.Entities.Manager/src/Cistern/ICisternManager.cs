/*
 * Manager contract for citerne records that adds one asynchronous connect call returning a string.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    public interface ICisternManager : IManager<citerne, uint>
    {
        Task<string> ConnectCistern(ILanteNiaDal dal, string id, string mdp);
    }
}
