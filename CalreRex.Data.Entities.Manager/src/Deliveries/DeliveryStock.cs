/*
 * Holds one stock line of deliveries for a year and deliverer, with article, unit, grading code,
 * quantity and stock type. IsSimilar decides whether two lines share the same key, so that two
 * lines with quantities 5 and 3 but identical keys count as similar.
 */
namespace CalreRex.Data.Entities.Manager.Deliveries;

public class DeliveryStock
{
    public string Annee { get; set; }
    
    public string Livreur { get; set; }
        
    public string CodeArticle { get; set; }
        
    public string LibelleArticle { get; set; }
        
    public string CodeUnite { get; set; }
        
    public string LibelleUnite { get; set; }
        
    public string CodeClassement { get; set; }

    public double Quantite { get; set; }
    
    public StockType Type { get; set; }
        
    /// <summary>
    /// The labels and Quantite are not compared. This instance's string keys must be non-null,
    /// because Equals is called on them; nulls in other only make the keys unequal.
    /// </summary>
    public bool IsSimilar(DeliveryStock other)
    {
        // A null argument returns false instead of throwing.
        if (other == null)
        {
            return false;
        }
        if (this.Annee.Equals(other.Annee))
        {
            if(this.Type.Equals(other.Type) && this.Livreur.Equals(other.Livreur) && this.CodeArticle.Equals(other.CodeArticle) && this.CodeUnite.Equals(other.CodeUnite))
            {
                return this.CodeClassement.Equals(other.CodeClassement);
            }
        }
        return false;
    }
}
