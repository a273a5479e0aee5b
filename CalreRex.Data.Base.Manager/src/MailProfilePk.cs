/*
 * Profile key that hands the fixed "CEMAIL" code to AbstractProfilePk.
 */
namespace CalreRex.Data.Base.Manager
{
    public class MailProfilePk: AbstractProfilePk
    {
        public MailProfilePk(): base("CEMAIL")
        {
        }
    }
}
