/*
 * Pairs a pctttie header row with the third party's name.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Entities;

public class Tiers
{
    public pctttie Entete { get; set; }
        
    public string NomTiers { get; set; }
}
