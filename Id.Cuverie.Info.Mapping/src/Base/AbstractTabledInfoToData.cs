using Id.Common.Mapping;
using Id.Cuverie.Model.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Info.Mapping.Base;

/// <summary>
/// Classe générique pour le mapping du domaine <see cref="AbstractTabledInfo"/> vers le modèle ORM <see cref="tabled"/>
/// </summary>
/// <typeparam name="T">Le type d'information enfant de <see cref="AbstractTabledInfo"/> qui constitue la source du mapping</typeparam>
public abstract class AbstractTabledInfoToData<T> : AbstractGenericMapper<T, tabled> where T : AbstractTabledInfo, new()
{
    protected override tabled DoTransformation(T source, IMappingContext? context)
    {
        tabled result;
        // When an update context is given, its existing row is reused, so columns this mapper
        // never writes keep their stored values.
        if (context is not null && context is UpdateMappingContext<tabled> update)
        {
            result = update.Data;
        }
        else
        {
            // A new row takes its code from the source. On update the existing row's code is left
            // unchanged.
            result = new tabled()
            {
                CODTAB_TA = source.Code
            };
        }

        result.LIBTAB_TA = source.Libelle;
        result.ACTIVE_XX = MappingTools.BoolToString(source.DonneeActive);
        // The display order is stored as text, via ToString with the current culture.
        result.ORDAFF_TA = source.Ordre.ToString();

        // This runs last, so a derived class can overwrite any of the generic columns set above.
        HandleSpecificFields(source, result, context);
        return result;
    }

    /// <summary>
    /// Transformation spécifique dans les classes enfants en fonction du domaine
    /// </summary>
    /// <param name="source">Le domaine source</param>
    /// <param name="result">Le modèle ORM à enrichir</param>
    /// <param name="context">La context de mapping</param>
    protected virtual void HandleSpecificFields(T source, tabled result, IMappingContext? context)
    {
    }
}
