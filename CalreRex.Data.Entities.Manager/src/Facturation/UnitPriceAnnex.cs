/*
 * Holds an annex code together with its list of AnnexData entries.
 */
using System.Collections.Generic;

namespace CalreRex.Data.Entities.Manager.Facturation;

public class UnitPriceAnnex
{
    public string AnnexCode { get; set; }
    
    public IList<AnnexData> Data { get; set; }
}
