/*
 * Converts a quality note grid row (pgnqent) into a QualityNoteGridInfo, copying its code, labels,
 * active flag, order and traces directly. The criteria list is filled by reading the eight
 * properties C01TYP_GN to C08TYP_GN by name, in order, through the introspection helper.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using Id.Common.Introspection;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp.Dock;

/// <summary>
/// Mapping entre le modèle et les informations.
/// </summary>
public class QualityNoteGridDataToInfo : AbstractGenericMapper<pgnqent, QualityNoteGridInfo>
{
    /// <summary>
    /// Effectue la transformation.
    /// </summary>
    /// <param name="source">Objet source.</param>
    /// <param name="context">Contexte de mapping.</param>
    /// <returns>Objet à remplir.</returns>
    protected override QualityNoteGridInfo DoTransformation(pgnqent source, IMappingContext context)
    {
        QualityNoteGridInfo noteInfo = new()
        {
            Code = source.CODGNQ_GN,
            Label = source.LIBGNQ_GN,
            ShortLabel = source.LIBRED_GN,
            ActiveData = source.ACTIVE_XX,
            Order = source.ORDRES_XX,
            CreationTrace = source.QCREAT_XX,
            ModificationTrace = source.QMODIF_XX,
            Criteria = new List<string>()
        };

        IntrospectionHelper introspectionHelper = IntrospectionHelper.GetIntrospectionHelper(typeof(pgnqent));

        for (int i = 0; i < 8; i++)
        {
            // Two-digit suffix: i = 0 gives "01", so the first name read is C01TYP_GN and the
            // last, at i = 7, is C08TYP_GN.
            string propertyNumber = (i + 1).ToString("00");
            string criteria = introspectionHelper.GetProperty(source, "C" + propertyNumber + "TYP_GN");

            // Empty slots are skipped rather than kept, so positions are not preserved: if only
            // C01 and C03 are set, the list holds two entries.
            if (!string.IsNullOrEmpty(criteria))
            {
                noteInfo.Criteria.Add(criteria);
            }
        }

        return noteInfo;
    }
}
