/*
 * Holds the criteria for filtering third parties. Each enum member has a one-letter Description
 * attribute whose text differs from the member name. So code that reads the attribute gets that
 * letter, not the name.
 */
using System.ComponentModel;

namespace CalreRex.Data.Entities.Manager.Entities;

public class ThirdFilter
{
    public enum TypeCaf
    {
        [Description("C")]
        COCH,
        [Description("I")]
        CafInd,
        [Description("S")]
        SICA
    }

    public enum BuyerType
    {
        [Description("C")]
        C,
        [Description("V")]
        V
    }
        
    public string Company { get; set; }
        
    public TypeCaf CAF { get; set; }
    
    public BuyerType Buyer { get; set; }
    
    public string CivcNumber { get; set; }
}
