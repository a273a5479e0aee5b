/*
 * Supplies values for text-fusion tags from an expedition summary. ExpeditionSummary is a flat
 * holder of nullable strings. TagValueProvider maps each tag key to one of its properties.
 */
using Id.Common.Text.Fusion;
using Id.Cuverie.Data.Entities;

namespace Id.Cuverie.Info.Business.Cistern.Communication
{
    internal class ExpeditionSummary
    {
        public string? Cistern { get; set; }
        public string? PlateNumber { get; set; }
        /// <summary>
        /// Kept as text, so it is passed to the tag as it is, with no formatting.
        /// </summary>
        public string? ArrivingHour { get; set; }
        public string? PressingCenterName { get; set; }
        public string? Address1 { get; set; }
        public string? Address2 { get; set; }
        public string? PostalCode { get; set; }
        public string? City { get; set; }
    }

    internal class TagValueProvider : AbstractTagValueProvider<ExpeditionSummary>
    {
        public TagValueProvider(IDalCuverie dal)
        {

        }

        /// <summary>
        /// Registers eight tag keys. Each one returns its property wrapped in an already completed
        /// Task, so an unset property yields null.
        /// </summary>
        protected override void InitializeTags()
        {
            base.AddTag("CODCIT_CI", x => Task.FromResult(x.Cistern));
            base.AddTag("IMMATR_CI", x => Task.FromResult(x.PlateNumber));
            base.AddTag("HEUARR_XX", x => Task.FromResult(x.ArrivingHour));
            base.AddTag("NOMTIE_TI", x => Task.FromResult(x.PressingCenterName));
            base.AddTag("ADRES1_TI", x => Task.FromResult(x.Address1));
            base.AddTag("ADRES2_TI", x => Task.FromResult(x.Address2));
            base.AddTag("CODPOS_TI", x => Task.FromResult(x.PostalCode));
            base.AddTag("NVILLE_TI", x => Task.FromResult(x.City));
        }
    }
}
