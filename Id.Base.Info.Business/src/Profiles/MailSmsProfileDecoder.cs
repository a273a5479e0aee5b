using Id.Messaging.Core;
using Id.Common.Tools;

namespace Id.Base.Info.Business.Profiles;

/// <summary>
/// Classe de décodage du profil d'envoi de SMS par email.
/// </summary>
public class MailSmsProfileDecoder : ProfileDecoder<MailSmsProfile>
{
    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="MailSmsProfileDecoder"/>.
    /// Définit l'association entre clé et méthode.
    /// </summary>
    public MailSmsProfileDecoder()
    {
        // The instance shares the static key map. Here CSMS_MAIL_SESSIO ignores its value and
        // always sets Tcp, and numeric keys throw if int.Parse rejects the value.
        ParameterToMember = StaticParameterToMember;
    }

    /// <summary>
    /// Association entre clé et méthode. A charge pour une implémentation du décodage d'assigner un profil en fonction du préfixe reçu.
    /// </summary>
    private static readonly IDictionary<string, Action<MailSmsProfile, string>> StaticParameterToMember = new Dictionary<string, Action<MailSmsProfile, string>>
        {
            { "CSMS_MAIL_SESSIO", (profile, value) => profile.SessionType = SessionType.Tcp },
            { "CSMS_MAIL_EXPEDT", (profile, value) => profile.SenderMail = value },
            { "CSMS_MAIL_TIMEOUT", (profile, value) => profile.Timeout = int.Parse(value) },
            { "CSMS_MAIL_UTILIS", (profile, value) => profile.ConnectionUser = value },
            { "CSMS_MAIL_MPASSE", (profile, value) => profile.Password = value },
            { "CSMS_MAIL_SVSMTP", (profile, value) => profile.SmtpServerAddress = value },
            { "CSMS_MAIL_NUSMTP", (profile, value) => profile.SmtpServerPort = int.Parse(value) },
            { "CSMS_MAIL_CNXSEC", (profile, value) => profile.SecurityType = EnumHelper.ToEnum< SecurityOption>(value) },
            { "CSMS_MAIL_SUFFIXE", (profile, value) => profile.AddressSuffix = value }
        };
}
