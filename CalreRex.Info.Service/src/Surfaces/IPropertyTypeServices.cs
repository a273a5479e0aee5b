/*
 * Declares create, read, update and delete operations for PropertyTypeInfo records, each addressed
 * by a string code. Create and Update return the resulting record.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Surfaces;
using Id.Service.Base;

namespace CalreRex.Info.Service.Surfaces;

public interface IPropertyTypeServices : IService
{
	Task<IList<PropertyTypeInfo>> GetAll();

	Task<PropertyTypeInfo> Get(string code);

	Task<PropertyTypeInfo> Create(PropertyTypeInfo faireValoir);

	Task Delete(string code);

	Task<PropertyTypeInfo> Update(string code, PropertyTypeInfo model);
}
