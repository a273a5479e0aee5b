/*
 * Carries two options that stay null until set or read from JSON: a nullable flag under
 * triDistance and a pair of doubles under coordonnees.
 */
using System;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    #region JsonTags

    #endregion
    public class CenterOptions
    {
        #region Propriétés

        #region TriDistance
        #endregion
        #region JsonTags
        [JsonPropertyName("triDistance")]
        #endregion
        public bool? DistanceOrder
        {
            get;
            set;
        }

        #region Coordonnees
        #endregion
        #region JsonTags
        /// <summary>
        /// Written to JSON as an object with Item1 and Item2.
        /// </summary>
        [JsonPropertyName("coordonnees")]
        #endregion
        public Tuple<double, double> Coordinates
        {
            get;
            set;
        }
        #endregion
    }
}
