/*
 * Identifies an oenological product inventory header by its inventory number alone. Keys are
 * compared by that number and can be converted to the matching primary key for invstkpe.
 */
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Oenology.Stock
{
   public class OenologicalProductInventoryHeaderKey : BusinessKey<invstkpe>, IEquatable<OenologicalProductInventoryHeaderKey>
   {
      public required string InventoryNumber { get; set; }

      public override bool Equals(object? obj)
      {
         return Equals(obj as OenologicalProductInventoryHeaderKey);
      }

      public bool Equals(OenologicalProductInventoryHeaderKey? other)
      {
         if (other is null)
         {
            return false;
         }

         // Ordinal, case-sensitive comparison; two keys whose numbers are both null count as
         // equal.
         return string.Equals(InventoryNumber, other.InventoryNumber);
      }

      public override int GetHashCode()
      {
         return HashCode.Combine(InventoryNumber);
      }

      /// <summary>
      /// Copies only the inventory number, the same single field used for equality and hashing.
      /// </summary>
      public override IPrimaryKey<invstkpe> ToPrimaryKey()
      {
         return new OenologicalProductInventoryHeaderPk
         {
            InventoryNumber = InventoryNumber
         };
      }
   }
}
