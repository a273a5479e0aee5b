/*
 * Maps a cuvabaq row to AbacusInfo. The tank code and volume are copied, and the height text is
 * converted to a double by ParseHeight.
 */
using Id.Common.Mapping;
using Id.Common.Text;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Info.Mapping.WineTank
{
    /// <summary>cuvabaq -> AbacusInfo.</summary>
    public class CuvabaqToAbacusInfo : AbstractGenericMapper<cuvabaq, AbacusInfo>
    {
        protected override AbacusInfo DoTransformation(cuvabaq source, IMappingContext context)
        {
            return new AbacusInfo
            {
                CodeCuve = source.CODCUV_CU,
                Hauteur = ParseHeight(source.HAUTEU_CQ),
                Volume = source.VOLUME_CQ
            };
        }

        /// <summary>Convertit la hauteur stockee en texte ("0000005") en nombre,
        /// sans zeros a gauche ni espaces.</summary>
        private double ParseHeight(string heightStr)
        {
            // Trace: "0000120" trims to "120" and yields 120. An all-zero value trims to empty and
            // yields 0 without calling Parse. double.Parse follows the current culture's decimal
            // separator and throws FormatException on non-numeric text, and a null heightStr
            // throws on TrimStart.
            string value = heightStr.TrimStart('0').RemoveWhitespace();
            return string.IsNullOrEmpty(value) ? 0 : double.Parse(value);
        }
    }
}
