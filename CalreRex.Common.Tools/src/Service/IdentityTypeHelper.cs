using System;
using System.Net.Http;

namespace CalreRex.Common.Tools.Service
{
    /// <summary>
    /// Cette classe propose des methodes utilitaires pour les types d'identité.
    /// </summary>
    public static class IdentityTypeHelper
    {
        /// <summary>
        /// Permet de convertir une chaine correspondant aux types d'identité proposés par les interfaces client
        /// dans les valeurs de l'enum IdentityType.
        /// A noter qu'aucune de ces valeurs ne devraient jamais changer.
        /// </summary>
        /// <param name="type">Le type d'identité à convertir</param>
        /// <returns>La représentation de la valeur sous forme d'enum</returns>
        public static IdentityType ConvertIdentityType(this string type)
        {
            var identity = IdentityType.Internal;
            if (type != null)
            {
                switch (type.ToUpper())
                {
                    case "IDA":
                        identity = IdentityType.Internal;
                        break;
                    case "GFA":
                        identity = IdentityType.Gfa;
                        break;
                    case "SOLRINEX":
                        identity = IdentityType.Solrinex;
                        break;
                    case "EXT":
                        identity = IdentityType.External;
                        break;
                    default:
                        throw new ArgumentException($"Unknown identity type { type }");
                }
            }

            return identity;
        }
    }

    public enum IdentityType
    {
        // Dans l'ordre d'importance car on peut garder le plus "prioritaire"
        Internal,
        Solrinex,
        Gfa,
        External
    }
}
