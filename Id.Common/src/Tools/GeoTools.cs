/*
 * Computes the great-circle distance between two latitude/longitude points given in degrees, by
 * the spherical law of cosines.
 */
using System;

namespace Id.Common.Tools
{
    using Math = System.Math;

    public class Coordinates
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public static class GeoTools
    {
        public static double DistanceTo(Coordinates c1, Coordinates c2, UnitKind unit = UnitKind.Meters)
        {
            var rlat1 = Math.PI * c1.Latitude / 180;
            var rlat2 = Math.PI * c2.Latitude / 180;
            var theta = c1.Longitude - c2.Longitude;
            var rtheta = Math.PI * theta / 180;
            var dist =
                Math.Sin(rlat1) * Math.Sin(rlat2) + Math.Cos(rlat1) *
                Math.Cos(rlat2) * Math.Cos(rtheta);
            // Rounding can push the cosine just past 1 or -1 for identical or opposite points;
            // clamping keeps Acos from returning NaN.
            dist = Math.Acos(Math.Max(-1.0, Math.Min(1.0, dist)));
            dist = dist * 180 / Math.PI;
            // Each degree of arc is 60 nautical miles, and times 1.1515 gives statute miles: one
            // degree along a meridian is 69.09 miles, about 111.19 km.
            dist = dist * 60 * 1.1515;

            // Unit values not listed keep the statute-mile figure.
            switch (unit)
            {
                case UnitKind.Kilometers:
                    dist *= 1.609344;
                    break;
                case UnitKind.Meters:
                    dist = (dist * 1.609344 * 1000);
                    break;
                case UnitKind.NauticMiles:
                    dist *= 0.8684;
                    break;

            }

            return dist;
        }
    }
}
