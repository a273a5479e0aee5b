/*
 * Base class for mappers from a tabled row to any AbstractTabledInfo subtype. It fills the code,
 * label, active flag and order, then passes the same instance to HandleSpecificFields.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Base;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Base
{
    /// <summary>
    /// Mapper DAO -> Info d'une donnee tableD
    /// </summary>
    public abstract class AbstractTabledDataToInfo<T> : AbstractGenericMapper<tabled, T>
        where T : AbstractTabledInfo, new()
    {
        protected override T DoTransformation(tabled source, IMappingContext? context)
        {
            T value = new T
            {
                Code = source.CODTAB_TA,
                Libelle = source.LIBTAB_TA,
                DonneeActive = MappingTools.StringToBool(source.ACTIVE_XX)
            };

            // Ordre is set only when ORDAFF_TA parses as a long, so "12" gives 12; empty or
            // non-numeric text leaves the value that new T gives it.
            if (long.TryParse(source.ORDAFF_TA, out long order))
            {
                value.Ordre = order;
            }

            HandleSpecificFields(source, value, context);

            return value;
        }

        protected virtual void HandleSpecificFields(tabled source, T result, IMappingContext? context)
        {
        }
    }
}
