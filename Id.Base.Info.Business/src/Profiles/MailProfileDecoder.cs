/*
 * Fills a MailProfile from keyed configuration strings, with one setter lambda for each known key.
 * Each lambda turns the raw string into its member type: integers go through int.Parse, which
 * throws on non-numeric text; flags are true only for exactly "1"; enums go through
 * EnumHelper.ToEnum. The signature keys create SignatureOptions on first use through ??=, so they
 * can arrive in any order and all write into the same object. The constructor gives this table to
 * the ProfileDecoder base class as ParameterToMember.
 */
using Id.Messaging.Core;
using Id.Common.Tools;

namespace Id.Base.Info.Business.Profiles;

/// <summary>
/// Classe de décodage du profil de mails.
/// </summary>
public class MailProfileDecoder : ProfileDecoder<MailProfile>
{
    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="MailProfileDecoder"/>.
    /// Définit l'association entre clé et méthode.
    /// </summary>
    public MailProfileDecoder()
    {
        // Every instance points at the same static dictionary, which is built once for the class,
        // rather than at its own copy. Because the decoding lambdas are static too, they keep no
        // per-instance state.
        ParameterToMember = StaticParameterToMember;
    }

    /// <summary>
    /// Association entre clé et méthode. A charge pour une implémentation du décodage d'assigner un profil en fonction du préfixe reçu.
    /// </summary>
    private static readonly IDictionary<string, Action<MailProfile, string>> StaticParameterToMember = new Dictionary<string, Action<MailProfile, string>>
        {
            { "CEMAIL_SESSIO", (profile, value) => profile.SessionType = EnumHelper.ToEnum<SessionType>(value) },
            { "CEMAIL_EXPEDT", (profile, value) => profile.SenderMail = value },
            { "CEMAIL_EXPUTI", (profile, value) => profile.UseUserMailAsSender = "1".Equals(value) },
            { "CEMAIL_TMEOUT", (profile, value) => profile.Timeout = int.Parse(value) },
            { "CEMAIL_UTILIS", (profile, value) => profile.ConnectionUser = value },
            { "CEMAIL_MPASSE", (profile, value) => profile.Password = value },
            { "CEMAIL_SVPOP3", (profile, value) => profile.Pop3ServerAddress = value },
            { "CEMAIL_NUPOP3", (profile, value) => profile.Pop3ServerPort = int.Parse(value) },
            { "CEMAIL_SVSMTP", (profile, value) => profile.SmtpServerAddress = value },
            { "CEMAIL_NUSMTP", (profile, value) => profile.SmtpServerPort = int.Parse(value) },
            { "CEMAIL_CNXSEC", (profile, value) => profile.SecurityType = EnumHelper.ToEnum< SecurityOption>(value) },
            { "CEMAIL_PCKMAX", (profile, value) => profile.MaxSendPackets = int.Parse(value) },
            { "CEMAIL_PCKDEL", (profile, value) => profile.DelayBetweenPackets = int.Parse(value) },
            { "CEMAIL_ADRCC", (profile, value) => profile.CcAddress = value },
            { "CEMAIL_EXPCC", (profile, value) => profile.CcSender = "1".Equals(value) },
            { "CEMAIL_ADRCCI", (profile, value) => profile.CciAddress = value },
            { "CEMAIL_EXPCCI", (profile, value) => profile.CciSender = "1".Equals(value) },
            { "CEMAIL_SIGTYP", (profile, value) => (profile.Signature ??= new SignatureOptions()).Type = EnumHelper.ToEnum<SignatureType>(value) },
            { "CEMAIL_DKCLEP", (profile, value) => (profile.Signature ??= new SignatureOptions()).DkimPrivateKey = value },
            { "CEMAIL_DKDOMN", (profile, value) => (profile.Signature ??= new SignatureOptions()).DkimDomain = value },
            { "CEMAIL_DKSELT", (profile, value) => (profile.Signature ??= new SignatureOptions()).DkimSelector = value },
            { "CEMAIL_DKIDTA", (profile, value) => (profile.Signature ??= new SignatureOptions()).DkimAgentUserId = value }
        };
}
