/*
 * Manager contract for gpays rows keyed by uint NUMENR_XX.
 */
using CalreRex.Data.Solrinex.Model;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public interface ICountryManager
    : IManager<gpays, uint>
{
}
