using CalreRex.Info.Model.Harvest;

namespace CalreRex.Info.Service.Harvest
{
    /// <summary>
    /// Service de gestion des M.A.R.C
    /// </summary>
    public interface IMarcServices : Id.Service.Base.IService
    {
        /// <summary>
        /// Interroge les M.A.R.C.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centre">Centre visé.</param>
        /// <returns>Les M.A.R.C.</returns>
        Task<IList<MarcInfo>> GetAll(string annee, string centre);

        /// <summary>
        /// Interroge le M.A.R.C.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centre">Centre visé.</param>
        /// <param name="numero">Numéro du M.A.R.C visé.</param>
        /// <returns>Le M.A.R.C.</returns>
        Task<MarcInfo> Get(string annee, string centre, string numero);

        /// <summary>
        /// Interroge les degrés moyens du M.A.R.C.
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="centres">Centres visés.</param>
        /// <returns>Les degrés moyens.</returns>
        Task<IDictionary<DateTime, double>> GetAverageDegrees(string annee, string[] centres);
    }
}
