/*
 * Provides SMTP access for mail and SMS through two independent caches: each profile getter calls
 * its loader delegate while its field is null, and each client getter first resolves its profile
 * the same way and then connects through the shared Connect. The loaders must therefore be set
 * before any getter is called. SmtpProfilHelper separately signs a message with DKIM when the mail
 * profile asks for it.
 */
using Id.Messaging.Core;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using MimeKit.Cryptography;

namespace Id.Messaging.Tools;

/// <summary>
/// Loads the mail and SMS profiles on first use and hands out SMTP clients connected with them;
/// profiles and clients are kept for the helper's lifetime.
/// </summary>
public class CommunicationClientHelper
{
    /// <summary>
    /// Must be set before GetMailProfile or GetMailClient is first called; invoking a null delegate
    /// throws NullReferenceException.
    /// </summary>
    public Func<Task<MailProfile>> MailProfileLoader { get; set; }

    public Func<Task<MailSmsProfile>> MailSmsProfileLoader { get; set; }

    /// <summary>
    /// Cached results, null until a load or connect succeeds; because ??= stores only non-null
    /// values, a loader that returns null is called again on the next call, and one that throws
    /// caches nothing.
    /// </summary>
    private MailProfile mailProfile;
    private MailSmsProfile mailSmsProfile;
    private SmtpClient mailClient;
    private SmtpClient smsClient;

    public async Task<MailProfile> GetMailProfile()
    {
        return mailProfile ??= await MailProfileLoader();
    }

    public async Task<MailSmsProfile> GetMailSmsProfile()
    {
        return mailSmsProfile ??= await MailSmsProfileLoader();
    }

    public async Task<SmtpClient> GetMailClient()
    {
        // The profile is resolved first through its own cache, so a client call also loads the
        // profile; once stored, the same client is returned on every later call without checking
        // its connection state.
        return mailClient ??= await Connect(await GetMailProfile());
    }

    public async Task<SmtpClient> GetSmsClient()
    {
        return smsClient ??= await Connect(await GetMailSmsProfile());
    }

    /// <summary>
    /// Builds a new client for each call; only the client getters call it, and each stores the
    /// result.
    /// </summary>
    private static async Task<SmtpClient> Connect(SmtpProfile profile)
    {
        var client = new SmtpClient();
        // Only a positive Timeout replaces MailKit's default; 0 or a negative value keeps it.
        if (profile.Timeout > 0)
        {
            client.Timeout = profile.Timeout;
        }
        // SSL maps to SslOnConnect (encrypted from the first byte), TLS to StartTls (upgraded
        // after a plain greeting), and None or any other value to no encryption; the port must
        // match the chosen mode.
        var options = profile.SecurityType switch
        {
            SecurityOption.SSL => SecureSocketOptions.SslOnConnect,
            SecurityOption.TLS => SecureSocketOptions.StartTls,
            _ => SecureSocketOptions.None
        };
        await client.ConnectAsync(profile.SmtpServerAddress, profile.SmtpServerPort, options);
        // Authentication runs only when a user name is set, and a null password is sent as an
        // empty string; for example, ConnectionUser "" skips authentication even when Password is
        // filled.
        if (!string.IsNullOrEmpty(profile.ConnectionUser))
        {
            await client.AuthenticateAsync(profile.ConnectionUser, profile.Password ?? string.Empty);
        }
        return client;
    }
}

public static class SmtpProfilHelper
{
    /// <summary>
    /// Signs the message with the profile's DKIM key; a profile without DKIM signature leaves it
    /// unchanged.
    /// </summary>
    public static void SignMessage(MimeMessage message, MailProfile profile)
    {
        // profile?.Signature makes a null profile behave like one without signature.
        var signature = profile?.Signature;
        if (signature == null || signature.Type != SignatureType.Dkim)
        {
            return;
        }
        // The PEM key text is turned into ASCII bytes for the stream the DkimSigner constructor
        // reads it from; the stream is disposed when the method ends.
        using var key = new MemoryStream(System.Text.Encoding.ASCII.GetBytes(signature.DkimPrivateKey));
        // Relaxed canonicalization for headers and body tolerates the whitespace and header-name
        // case changes that relays may make.
        var signer = new DkimSigner(key, signature.DkimDomain, signature.DkimSelector)
        {
            AgentOrUserIdentifier = signature.DkimAgentUserId,
            HeaderCanonicalizationAlgorithm = DkimCanonicalizationAlgorithm.Relaxed,
            BodyCanonicalizationAlgorithm = DkimCanonicalizationAlgorithm.Relaxed
        };
        // Preparing the message for 7-bit transport re-encodes its parts before signing, so a
        // later re-encoding by a relay does not change the signed body.
        message.Prepare(EncodingConstraint.SevenBit);
        // Only From, To, Subject and Date are covered; other headers may change without
        // invalidating the signature.
        signer.Sign(message, [HeaderId.From, HeaderId.To, HeaderId.Subject, HeaderId.Date]);
    }
}
