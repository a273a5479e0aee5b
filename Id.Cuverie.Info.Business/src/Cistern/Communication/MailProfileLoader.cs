using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Tools;
using Id.Messaging.Core;
namespace Id.Cuverie.Info.Business.Cistern.Communication
{
   
    /// <summary>
    /// Lecteur des paramètres de communication par e-mail d'un utilisateur particulier
    /// </summary>
    internal class MailProfileLoader : CommunicationProfileLoader<MailProfile>
    {
        /// <summary>
        /// Constructeur 
        /// </summary>
        /// <param name="paramName"> Section de paramétrage du profil de communication</param>
        public MailProfileLoader( IDalCuverie dal, string paramName):base(dal, paramName)
        {
        }

        /// <summary>
        ///  Main fonction de récupération des paramètres dans la table PARUTILIS
        ///  c'est à partir des enregistrements de cette table que sont récupérées les informations
        ///  relative à la configuration du service de messagerie
        /// </summary>
        protected override async Task<MailProfile> LoadProfile()
        {
            // Parameters are read one at a time in this order, so an invalid session code stops
            // the load before the remaining keywords are read.
            var profile = new MailProfile();
            //Récupération de l'adresse de l'expéditeur du mail
            profile.SenderMail = (await this.LoadParam("EXPEDITEUR")).VATEXT_PU;
            //Type de session
            profile.SessionType = GetSessionType((await LoadParam("SESSION")).VATEXT_PU);
            //Utilisateur de connexion au serveur SMTP
            profile.ConnectionUser = (await LoadParam("UTILIS")).VATEXT_PU;
            //Le mot de passe est stocké de manière sécurisée il faut le déchiffrer 
            profile.Password = StringSecurizer.RetrieveFromStore((await LoadParam("MOTPASSE")).VATEXT_PU);
            //Type de sécurité de la connection
            profile.SecurityType = GetSecurityOption((await LoadParam("SECURITE")).VATEXT_PU);
            //Adresse du serveur SMTP
            profile.SmtpServerAddress = (await LoadParam("SERVERSMTP")).VATEXT_PU;
            //Numéro de port du serveur SMTP
            profile.SmtpServerPort = Convert.ToInt32((await LoadParam("NUMPORSMTP")).VAMONE_PU);
            //Timeout de la communication
            profile.Timeout = Convert.ToInt32((await LoadParam("TIMEOUT")).VAMONE_PU);
            //Délai entre deux envois de paquet de messages
            profile.DelayBetweenPackets = Convert.ToInt32((await LoadParam("PQTDEL")).VAMONE_PU);
            //Taille maximale d'un paquet de messages
            profile.MaxSendPackets = Convert.ToInt32((await LoadParam("PQTMAX")).VAMONE_PU);
            return profile;
        }
    }
}
