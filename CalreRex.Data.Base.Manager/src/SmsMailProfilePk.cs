/*
 * Profile key that hands the fixed "CSMSML" code to AbstractProfilePk.
 */
namespace CalreRex.Data.Base.Manager {
    public class SmsMailProfilePk: AbstractProfilePk {
        public SmsMailProfilePk(): base("CSMSML") {
        }
    }
}
