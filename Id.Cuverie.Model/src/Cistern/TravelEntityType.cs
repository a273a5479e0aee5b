/*
 * Travel entity kinds, each tagged with a three-letter code through DescriptionAttribute.
 */
using System.ComponentModel;

namespace Id.Cuverie.Model.Cistern
{
    public enum TravelEntityType
    {
        [Description("SIT")] Site = 0,
        [Description("TIE")] Tiers = 1,
    }
}
