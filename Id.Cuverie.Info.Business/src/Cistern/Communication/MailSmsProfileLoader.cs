using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Tools;
using Id.Messaging.Core;

namespace Id.Cuverie.Info.Business.Cistern.Communication
{
    /// <summary>
    /// Reads the e-mail-to-SMS settings from the same section layout as the mail profile, without
    /// the packet settings.
    /// </summary>
    internal class MailSmsProfileLoader : CommunicationProfileLoader<MailSmsProfile>
    {
        /// <summary>
        /// Constructeur 
        /// </summary>
        /// <param name="paramName"> Section de paramétrage du profil de communication</param>
        public MailSmsProfileLoader(IDalCuverie dal, string paramName) : base(dal, paramName)
        {
        }

        /// <summary>
        ///  Main fonction de récupération des paramètres dans la table PARUTILIS
        ///  c'est à partir des enregistrements de cette table que sont récupérées les informations
        ///  relative à la configuration du service de messagerie
        /// </summary>
        protected override async Task<MailSmsProfile> LoadProfile()
        {
            var profile = new MailSmsProfile();
            //Récupération de l'adresse de l'expéditeur du mail
            profile.SenderMail = (await this.LoadParam("EXPEDITEUR")).VATEXT_PU;
            // The session type is fixed here rather than read, so a SESSION parameter in this
            // section is ignored.
            profile.SessionType = SessionType.Smtp;
            profile.ConnectionUser = (await LoadParam("UTILIS")).VATEXT_PU;
            profile.Password = StringSecurizer.RetrieveFromStore((await LoadParam("MOTPASSE")).VATEXT_PU);
            //Type de sécurité de la connection
            profile.SecurityType = GetSecurityOption((await LoadParam("SECURITE")).VATEXT_PU);
   
            // The SUFFIXE text is stored as the address suffix used to build e-mail-to-SMS
            // addresses.
            profile.AddressSuffix = (await this.LoadParam("SUFFIXE")).VATEXT_PU;
            profile.SmtpServerAddress = (await LoadParam("SERVERSMTP")).VATEXT_PU;
            // Port and timeout come from the numeric column and are converted with the same
            // rounding and overflow rules as the mail profile.
            profile.SmtpServerPort = Convert.ToInt32((await LoadParam("NUMPORSMTP")).VAMONE_PU);
            profile.Timeout = Convert.ToInt32((await LoadParam("TIMEOUT")).VAMONE_PU);
            return profile;
        }
    }
}
