/*
 * Declares create, read, update and delete operations for SharingModeInfo records, each addressed
 * by a string code. Create and Update return the resulting record.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Surfaces;
using Id.Service.Base;

namespace CalreRex.Info.Service.Surfaces;

public interface ISharingModeServices : IService
{
	Task<IList<SharingModeInfo>> GetAll();

	Task<SharingModeInfo> Get(string code);

	Task<SharingModeInfo> Create(SharingModeInfo modeExploitation);

	Task Delete(string code);

	Task<SharingModeInfo> Update(string code, SharingModeInfo model);
}
