/*
 * Manager contract for operdet records that adds a lookup of every detail for one operation code.
 */
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Operation
{
	public interface IOperationDetailManager : IManager<operdet, uint>
	{
		Task<IList<operdet>> GetDetails(ILanteNiaDal dal, string codeOperation);
	}
}
