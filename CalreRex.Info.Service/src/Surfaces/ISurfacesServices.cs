/*
 * Declares create, read, update and delete operations for SurfaceInfo records. Each single record
 * is addressed by the combination of annee, societe, livreur and identifiant.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Surfaces;
using Id.Service.Base;

namespace CalreRex.Info.Service.Surfaces;

public interface ISurfacesServices : IService
{
	/// <summary>
	/// Only annee is required here, and societe and livreur default to null.
	/// </summary>
	Task<IList<SurfaceInfo>> GetAll(string annee, string? societe = null, string? livreur = null);

	Task<SurfaceInfo> Get(string annee, string societe, string livreur, string identifiant);

	Task<SurfaceInfo> Create(SurfaceInfo surface);

	/// <summary>
	/// Unlike Create, Update returns no record.
	/// </summary>
	Task Update(string annee, string societe, string livreur, string identifiant, SurfaceInfo surface);

	Task Delete(string annee, string societe, string livreur, string identifiant);
}
