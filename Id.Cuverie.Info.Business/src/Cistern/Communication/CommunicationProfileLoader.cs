using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Info.Business.Tools;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Messaging.Core;
using Id.Security.Base;

namespace Id.Cuverie.Info.Business.Cistern.Communication
{
    /// <summary>
    /// Classe de base pour la récupération des profils des expédition via paramétrage en Base de données 
    /// </summary>
    internal abstract class CommunicationProfileLoader<T> where T : new()
    {
        /// <summary>
        /// Référence au objet dal
        /// </summary>
        protected IDalCuverie dal;
        /// <summary>
        /// Code de l'utilisateur courant
        /// </summary>
        protected string user;

        /// <summary>
        /// Identification de la section de paramétrage des profils de communication
        /// </summary>
        protected string section;
        /// <summary>
        /// identification du type de profil
        /// </summary>
        protected string profilType;

        /// <summary>
        /// Constructeur de base 
        /// </summary>
        internal CommunicationProfileLoader(IDalCuverie dal, string section)
        {
            this.dal = dal;
            //Récupération de l'utilisateur courant
            this.user = LoginValidation.GetCurrentUserCode();
            this.section = section;
        }

        /// <summary>
        /// Charge le profil de communication
        /// </summary>
        internal async Task<T> Load()
        {
            // Each call reads all parameters again; nothing is cached between calls.
            return await LoadProfile();
        }

        /// <summary>
        /// Contrat de fonction de récupération des différents paramètres relatif au profil de communication
        /// </summary>
        protected abstract Task<T> LoadProfile();

        /// <summary>
        /// Map le code de sécurité défini dans le paramétrage de l'application au type de sécurité relatif au protocole SMTP 
        /// </summary>
        protected SecurityOption GetSecurityOption(string securityCode)
        {
            var optionSecurity = SecurityOption.None;
            // Matching is exact and case-sensitive; any other code, including null or an empty
            // value, leaves the connection without security.
            switch (securityCode)
            {
                case "TLS":
                    optionSecurity = SecurityOption.TLS;
                    break;
                case "SSL":
                    optionSecurity = SecurityOption.SSL;
                    break;
            }
            return optionSecurity;
        }

        /// <summary>
        /// Map le code type de session défini dans le paramétrage de l'application au type de session relatif au protocole SMTP 
        /// </summary>
        protected SessionType GetSessionType(string sessionTypeCode)
        {
            // Only the exact code "SMTP" is accepted; any other value, including null, stops the
            // whole profile load with an exception.
            if (sessionTypeCode == "SMTP")
            {
                return SessionType.Smtp;
            }
            else
            {
                throw new InvalidOperationException("Le paramétrage du type de session mail est invalide");
            }
        }

        /// <summary>
        /// Récupérer un paramètre associé au profil de communication à partir de son identifiant dans la table de paramétrage des profils des expéditions
        /// </summary>
        /// <returns>PARUTILIS</returns>
        protected async Task<parutilis> LoadParam(string keyword)
        {
            //Le paramètre est lu dans la base de données (table parutilis)
            var parametre = ManagerFactory.GetManager<IUserParameterManager>().GetByCode(this.dal.Dal, new UserParameterPk
            {
                User = this.user,
                Section = section,
                Keyword = keyword,
                Index = 0
            });
            // Every lookup uses index 0 of the keyword within this user's section, so only the
            // first value of a keyword is ever read.
            return await parametre.GetObjectAsync();
        }
    }

}
