/*
 * Declares two parallel sets of parameters, general and user, each with list all, get one, find by
 * an optional filter, and set.
 */
using Id.Cuverie.Model.Parameter;
using Id.Service.Base;

namespace Id.Cuverie.Services.Parameter
{
    public interface IParameterServices : IService
    {
        Task<IList<GeneralParameterInfo>> GetAllGeneral();
        /// <summary>
        /// A general parameter's index is the string "01" by default, while a user parameter's
        /// index is an int defaulting to 0.
        /// </summary>
        Task<GeneralParameterInfo?> GetGeneral(string id, string index = "01");
        /// <summary>
        /// The filter is nullable, so a find may be called with no filter at all.
        /// </summary>
        Task<IList<GeneralParameterInfo>> FindGeneral(GeneralParameterFilterModel? model);
        Task SetGeneral(GeneralParameterModel param);
        Task<IList<UserParameterInfo>> GetAllUser();
        Task<UserParameterInfo?> GetUser(string section, string motCle, int index = 0);
        Task<IList<UserParameterInfo>> FindUser(UserParameterFilterModel? model);
        Task SetUser(UserParameterModel param);
    }
}
