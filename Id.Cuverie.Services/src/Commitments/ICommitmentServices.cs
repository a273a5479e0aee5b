using Id.Service.Base;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Commitments
{
    public interface ICommitmentServices : IService
    {
        /// <summary>
        /// center is optional and is null when no center is given.
        /// </summary>
        Task ComputeTotal(string center = null);
    }
}
