/*
 * Declares laboratory samples: get and list, find with options, and create, update, patch and
 * delete, each write paired with a Validate operation that takes the same arguments and returns no
 * result.
 */
using Id.Service.Base;
using Id.Cuverie.Model.Sample;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Sample
{
    public interface ILaboratorySampleServices : IService
    {
        /// <summary>
        /// The sample number binds from the route value id and withDetails from the query value
        /// details, which here defaults to true, unlike the false default of the other services.
        /// </summary>
        Task<SampleInfo> Get([FromRoute(Name = "id")] string sampleNumber, [FromQuery(Name = "details")] bool withDetails = true);
        Task<IList<SampleInfo>> GetAll([FromQuery(Name = "details")] bool withDetails = true);
        Task<IList<SampleInfo>> Find(LaboratorySampleFindOptionsModel options);
        Task<SampleInfo> Create(SampleInfo sample);
        Task ValidateCreate(SampleInfo sample);
        Task Update([FromRoute(Name = "id")] string sampleNumber, SampleInfo sample);
        Task ValidateUpdate([FromRoute(Name = "id")] string sampleNumber, SampleInfo sample);
        /// <summary>
        /// Patch takes a SamplePatchInfo rather than a JSON Patch document and, like Update,
        /// returns nothing.
        /// </summary>
        Task Patch([FromRoute(Name = "id")] string sampleNumber, SamplePatchInfo patch);
        Task ValidatePatch([FromRoute(Name = "id")] string sampleNumber, SamplePatchInfo patch);
        Task Delete([FromRoute(Name = "id")] string sampleNumber);
        Task ValidateDelete([FromRoute(Name = "id")] string sampleNumber);
    }
}
