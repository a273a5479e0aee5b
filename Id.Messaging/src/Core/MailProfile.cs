using System.Runtime.Serialization;

namespace Id.Messaging.Core;

public enum SessionType
{
    [EnumMember(Value = "SMTP")] Smtp,
    [EnumMember(Value = "TCP")] Tcp
}

public enum SecurityOption
{
    [EnumMember(Value = "NONE")] None,
    [EnumMember(Value = "TLS")] TLS,
    [EnumMember(Value = "SSL")] SSL
}

public enum SignatureType
{
    [EnumMember(Value = "NONE")] None,
    [EnumMember(Value = "DKIM")] Dkim
}

/// <summary>
/// DKIM signing settings of a mail profile.
/// </summary>
public class SignatureOptions
{
    public SignatureType Type { get; set; }
    public string DkimPrivateKey { get; set; }
    public string DkimDomain { get; set; }
    public string DkimSelector { get; set; }
    public string DkimAgentUserId { get; set; }
}

/// <summary>
/// Connection settings of an SMTP server.
/// </summary>
public abstract class SmtpProfile
{
    public string SenderMail { get; set; }
    public SessionType SessionType { get; set; }
    public string ConnectionUser { get; set; }
    public string Password { get; set; }
    public SecurityOption SecurityType { get; set; }
    public string SmtpServerAddress { get; set; }
    public int SmtpServerPort { get; set; }
    /// <summary>
    /// In milliseconds.
    /// </summary>
    public int Timeout { get; set; }
}

/// <summary>
/// Profile used to send e-mails.
/// </summary>
public class MailProfile : SmtpProfile
{
    public bool UseUserMailAsSender { get; set; }
    public string Pop3ServerAddress { get; set; }
    public int Pop3ServerPort { get; set; }
    public int MaxSendPackets { get; set; }
    public int DelayBetweenPackets { get; set; }
    public string CcAddress { get; set; }
    public bool CcSender { get; set; }
    public string CciAddress { get; set; }
    public bool CciSender { get; set; }
    public SignatureOptions Signature { get; set; }
}

/// <summary>
/// Profile used to send SMS through an e-mail gateway: the recipient is the phone number followed
/// by AddressSuffix.
/// </summary>
public class MailSmsProfile : SmtpProfile
{
    public string AddressSuffix { get; set; }
}
