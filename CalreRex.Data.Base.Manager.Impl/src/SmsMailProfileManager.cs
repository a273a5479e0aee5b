/*
 * Profile manager limited to bprofil rows whose type code is CSMSML.
 */
namespace CalreRex.Data.Base.Manager.Impl;

public class SmsMailProfileManager() : AbstractProfilesManager("CSMSML"), ISmsMailProfilesManager {
}
