/*
 * Profile manager limited to bprofil rows whose type code is CEMAIL.
 */
namespace CalreRex.Data.Base.Manager.Impl;

public class MailProfilesManager() : AbstractProfilesManager("CEMAIL"), IMailProfilesManager {
}
