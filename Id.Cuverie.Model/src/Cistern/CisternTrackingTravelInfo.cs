/*
 * Holds a source and a destination point, each a nested TravelPoint with only X and Y coordinates
 * and no JSON attributes.
 */
namespace Id.Cuverie.Model.Cistern
{
    public class CisternTrackingTravelInfo
    {
        public class TravelPoint
        {
            public double PositionX { get; set; }

            public double PositionY { get; set; }
        }

        public TravelPoint Source { get; set; }

        public TravelPoint Destination { get; set; }
    }
}
