using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Articles
{
  /// <summary>
   /// Paramètre de conversion entre deux unités
   /// </summary>
    public class UnitConversionParameter
    {
        /// <summary>
        /// Obtient ou définit l'unité source (la priorité est donnée au code unit)
        /// </summary>
        public punifac SourceUnit { get; set; }

        /// <summary>
        /// Obtient ou définit l'unité de destination (la priorité est donnée au code unit)
        /// </summary>
        public punifac DestinationUnit { get; set; }

        /// <summary>
        /// Obtient ou définit la conversion
        /// </summary>
        public punicnv Conversion { get; set; }

        public string Source { get; set; }

        public string Destination { get; set; }

        public double Coefficient { get; set; }
    }
}
