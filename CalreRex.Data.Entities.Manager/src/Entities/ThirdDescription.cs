/*
 * Holds a third party's code, name, title and short name, each of which may be null.
 */
namespace CalreRex.Data.Entities.Manager.Entities;

public class ThirdDescription
{
    public string? ThirdCode { get; set; }
        
    public string? ThirdName { get; set; }
        
    public string? Title { get; set; }
        
    public string? ShortName { get; set; }
}
