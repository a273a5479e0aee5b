using Id.Base.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace Id.Base.Info.Business.Base;

/// <summary>
/// Helper des données diverses.
/// </summary>
public static class CustomDataHelper
{
    #region Static fields and properties
    /// <summary>
    /// Un padding est une chaine de caractères ne contenant que des caractères de tabulations. On utilise un padding pour être certain de pouvoir toujours split.
    /// Permet de pallier le cas ou des champs sont vides et que la version ne les connait pas.
    /// </summary>
    private static string Padding { get; } = string.Concat(Enumerable.Repeat('\t', 15));
    #endregion

    #region Methods
    /// <summary>
    /// Paramètre par défaut portant seulement son code.
    /// </summary>
    public static CustomDataParameter DecodeParameter(string code)
    {
        var returned = CreateDefault();
        returned.Code = code;
        return returned;
    }

    /// <summary>
    /// Décode un type d'information à partir de sa chaine alphanumérique.
    /// </summary>
    /// <param name="code">Code.</param>
    /// <param name="param">Paramètre.</param>
    /// <returns>Le paramètre décodé.</returns>
    public static CustomDataParameter DecodeParameter(string code, string param)
    {
        var returned = CreateDefault();
        if (!string.IsNullOrEmpty(param))
        {
            // gestion des longueurs trop courtes
            var paramTemp = param + Padding;
            // Appending fifteen tabs before the split guarantees at least sixteen fields, so
            // indexes 0 to 13 exist even for a short stored string. A string with only code, kind
            // and two labels still leaves the rest as empty strings.
            var fields = paramTemp.Split('\t');

            returned.Code = code;
            // Only the exact text "1" activates the entry; anything else leaves it inactive.
            returned.ActiveCustomData = "1".Equals(fields[0]);
            try
            {
                // An unknown kind keeps the String default from CreateDefault instead of failing
                // the whole decode.
                returned.Kind = EnumHelper.ToEnum<CustomDataKind>(fields[1]);
            }
            catch (System.ArgumentException)
            {
                // erreur silencieuse
            }

            returned.Labels.Singular = fields[2];
            returned.Labels.Plural = fields[3];
            returned.Labels.Menu = fields[4];
            returned.Labels.Screen = fields[5];
            returned.Labels.Short = fields[6];
            returned.Rules.Mandatory = MappingTools.StringToBool(fields[7]);
            returned.Rules.MultiSelection = MappingTools.StringToBool(fields[8]);
            returned.Rules.EraseOnModification = MappingTools.StringToBool(fields[9]);
            returned.Rules.EraseOnDuplication = MappingTools.StringToBool(fields[10]);
            returned.Rules.Parameter1 = fields[11];
            returned.Rules.Parameter2 = fields[12];
            returned.Rules.Parameter3 = fields[13];
            // Adjustment runs after all fields are read so it sees the final labels; an empty
            // param skips both reading and adjustment and returns the inactive default with an
            // empty Code.
            AdjustParameters(returned);
        }

        return returned;
    }

    /// <summary>
    /// Ajuste les paramètres : désactive ceux sans libellés et complète les libellés vides.
    /// </summary>
    /// <param name="parameter">Paramètres.</param>
    private static void AdjustParameters(CustomDataParameter parameter)
    {
        // Inactive entries keep their labels exactly as read, even empty ones.
        if(parameter.ActiveCustomData)
        {
            // Both singular and plural labels are required for an active entry; missing either
            // turns it inactive rather than throwing.
            if(string.IsNullOrEmpty(parameter.Labels.Singular) || string.IsNullOrEmpty(parameter.Labels.Plural))
            {
                // un paramètre non sémantique ne peut pas être valide
                parameter.ActiveCustomData = false;
            }
            else
            {
                if(string.IsNullOrEmpty(parameter.Labels.Menu))
                {
                    // The menu label falls back to the plural label.
                    parameter.Labels.Menu = parameter.Labels.Plural;
                }

                if(string.IsNullOrEmpty(parameter.Labels.Screen))
                {
                    // The screen label falls back to at most the first 15 characters of the
                    // singular; Math.Min keeps the range valid for shorter labels, so "Category"
                    // stays "Category".
                    parameter.Labels.Screen = parameter.Labels.Singular[..Math.Min(15, parameter.Labels.Singular.Length)];
                }

                if(string.IsNullOrEmpty(parameter.Labels.Short))
                {
                    // The short label falls back to at most the first 10 characters of the
                    // singular, so "Subscription type" becomes "Subscripti".
                    parameter.Labels.Short = parameter.Labels.Singular[..Math.Min(10, parameter.Labels.Singular.Length)];
                }
            }
        }
    }

    /// <summary>
    /// Créée un paramètre spécifique par défaut.
    /// </summary>
    /// <returns>Le paramètre par défaut.</returns>
    private static CustomDataParameter CreateDefault()
    {
        // Default returned for empty input: inactive, String kind, empty labels and empty rule
        // parameters.
        return new CustomDataParameter
        {
            Code = "",
            Kind = CustomDataKind.String,
            Labels = new CustomDataTexts(),
            ActiveCustomData = false,
            Rules = new CustomDataRules
            {
                Mandatory = false,
                EraseOnDuplication = false,
                EraseOnModification = false,
                Parameter1 = string.Empty,
                Parameter2 = string.Empty,
                Parameter3 = string.Empty
            }
        };
    }
    #endregion
}
