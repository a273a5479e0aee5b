/*
 * Holds a notification target's code and name, plus the email address and mobile number used to
 * reach it.
 */
namespace Id.Cuverie.Info.Business.Base;

public class NotificationRecipient
{
    public string Code { get; set; }
    public string Name { get; set; }
    public string Email { get; set; }
    public string CellPhone { get; set; }
}
