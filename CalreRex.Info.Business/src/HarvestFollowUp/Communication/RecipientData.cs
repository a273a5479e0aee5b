using System.Collections.Generic;

namespace CalreRex.Info.Business.HarvestFollowUp.Communication
{
    /// <summary>
    /// Données spécifiques à un destinataire d'un message
    /// </summary>
    internal class RecipientData
    {
        /// <summary>
        /// Recipient code: a responsible code or a center code, depending on the notifier.
        /// </summary>
        public string Recipient { get; set; }
        public IList<BatchData> Batches { get; set; }

        public RecipientData()
        {
            // Batches starts as an empty list, so callers can add to it without checking for null.
            Batches = new List<BatchData>();
        }
    }
}
