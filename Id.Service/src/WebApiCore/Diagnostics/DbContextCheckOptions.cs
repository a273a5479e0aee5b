/*
 * Per-registration setting naming the DalName a database health check opens.
 */
namespace Id.Service.WebApiCore.Diagnostics
{
    public class DbContextCheckOptions
    {
        public string DalName { get; set; }
    }   // DbContextCheckOptions
}
