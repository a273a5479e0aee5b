using Id.Common.Tools;

namespace Id.Common.Math
{
    /// <summary>
    /// A point on the earth, in degrees.
    /// </summary>
    public class Coordinate
    {
        public double Latitude { get; }

        public double Longitude { get; }

        public Coordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Great-circle distance in meters.
        /// </summary>
        public double GetDistanceTo(Coordinate other)
        {
            return GeoTools.DistanceTo(new Coordinates { Latitude = Latitude, Longitude = Longitude },
                new Coordinates { Latitude = other.Latitude, Longitude = other.Longitude });
        }
    }
}
