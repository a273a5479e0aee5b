/*
 * Manager contract for pengctt rows keyed by uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Commitments;

public interface IContractCommitmentManager : IManager<pengctt, uint>
{
}
