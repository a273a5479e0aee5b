namespace CalreRex.Common.Tools.Service
{
    /// <summary>
    /// Cette interface represente les differentes methodes utilitaires pour les headers.
    /// </summary>
    public interface IHeaderHelper<T>
    {

        /// <summary>
        /// Permet de recherche le type d'identity 
        /// </summary>
        /// <returns>Le type d'identity</returns>
        IdentityType GetIdentityType();
    }
}
