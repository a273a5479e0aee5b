using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest.Parcels
{
    /// <summary>
    /// Parcels search model
    /// </summary>
    public class FindParcelsModel
    {
        /// <summary>
        /// Year search
        /// </summary>
        [JsonPropertyName("annee")]
        public string Year { get; set; }


        /// <summary>
        /// Entity search
        /// </summary>
        [JsonPropertyName("entite")]
        public string Entity { get; set; }


        /// <summary>
        /// Entities search
        /// </summary>
        [JsonPropertyName("entites")]
        public IList<string> Entities { get; set; }


        /// <summary>
        /// Grape variety search
        /// </summary>
        [JsonPropertyName("cepage")]
        public string GrapeVariety { get; set; }


        /// <summary>
        /// Vineyard search
        /// </summary>
        [JsonPropertyName("cru")]
        public string Vineyard { get; set; }


        /// <summary>
        /// Position
        /// </summary>
        [JsonPropertyName("position")]
        public Position Position { get; set; }


        /// <summary>
        /// Position filter
        /// </summary>
        [JsonPropertyName("filtrePosition")]
        public PositionFilter PositionFilter { get; set; }


        /// <summary>
        /// Position area
        /// </summary>
        [JsonPropertyName("zone")]
        public PositionArea PositionArea { get; set; }
    }


    /// <summary>
    /// Position on map
    /// </summary>
    public class Position
    {
        /// <summary>
        /// The coordinate x
        /// </summary>
        [JsonPropertyName("x")]
        public double CoordinateX { get; set; }


        /// <summary>
        /// The coordinate y
        /// </summary>
        [JsonPropertyName("y")]
        public double CoordinateY { get; set; }


        /// <summary>
        /// To the JSON representation
        /// </summary>
        public string ToJsonString()
        {
            // Compact output: for X = 1.5 and Y = 2 the result is {"x":1.5,"y":2}.
            var options = new JsonWriterOptions { Indented = false };

            using var stream = new MemoryStream();
            using var writer = new Utf8JsonWriter(stream, options);

            writer.WriteStartObject();
            // Names are fixed here rather than taken from the JsonPropertyName attributes, so
            // renaming those attributes does not change this output.
            writer.WritePropertyName("x");
            // WriteNumberValue throws for NaN or infinity, so a coordinate holding one makes this
            // method fail instead of returning text.
            writer.WriteNumberValue(CoordinateX);
            writer.WritePropertyName("y");
            writer.WriteNumberValue(CoordinateY);
            writer.WriteEndObject();
            // Flush must come before stream.ToArray(), or buffered bytes are missing and the
            // returned JSON is truncated.
            writer.Flush();

            // The writer emits UTF-8 bytes, so decoding with UTF8 returns the same text with no
            // re-encoding loss.
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }


    /// <summary>
    /// Position filter
    /// </summary>
    public class PositionFilter
    {
        /// <summary>
        /// Active
        /// </summary>
        [JsonPropertyName("active")]
        public bool Active { get; set; }


        /// <summary>
        /// Precision
        /// </summary>
        [JsonPropertyName("precision")]
        public int Precision { get; set; }


        /// <summary>
        /// To the JSON representation
        /// </summary>
        public string ToJsonString()
        {
            var options = new JsonWriterOptions { Indented = false };

            using var stream = new MemoryStream();
            using var writer = new Utf8JsonWriter(stream, options);

            writer.WriteStartObject();
            // Writes the flag under "filter", not the "active" name used when this model is bound
            // from JSON, so the receiving side must read "filter".
            writer.WritePropertyName("filter");
            writer.WriteBooleanValue(Active);
            writer.WritePropertyName("precision");
            // Precision is written as an integer with no range check; zero and negative values
            // pass through unchanged.
            writer.WriteNumberValue(Precision);
            writer.WriteEndObject();
            writer.Flush();

            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }


    /// <summary>
    /// Position area
    /// </summary>
    public class PositionArea
    {
        /// <summary>
        /// X Min
        /// </summary>
        [JsonPropertyName("xMin")]
        public double XMin { get; set; }


        /// <summary>
        /// X Max
        /// </summary>
        [JsonPropertyName("xMax")]
        public double XMax { get; set; }


        /// <summary>
        /// Y Min
        /// </summary>
        [JsonPropertyName("yMin")]
        public double YMin { get; set; }


        /// <summary>
        /// Y Max
        /// </summary>
        [JsonPropertyName("yMax")]
        public double YMax { get; set; }


        /// <summary>
        /// To the JSON representation
        /// </summary>
        public string ToJsonString()
        {
            var options = new JsonWriterOptions { Indented = false };

            using var stream = new MemoryStream();
            using var writer = new Utf8JsonWriter(stream, options);

            // Min and max are written exactly as set; nothing here checks that XMin is not greater
            // than XMax.
            writer.WriteStartObject();
            // Bounds are written in lowercase ("xmin") while the model binds "xMin"; the output is
            // not the model's own JSON shape and cannot be read back by it.
            writer.WritePropertyName("xmin");
            writer.WriteNumberValue(XMin);
            writer.WritePropertyName("xmax");
            writer.WriteNumberValue(XMax);
            writer.WritePropertyName("ymin");
            writer.WriteNumberValue(YMin);
            writer.WritePropertyName("ymax");
            writer.WriteNumberValue(YMax);
            writer.WriteEndObject();
            writer.Flush();

            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }
}
