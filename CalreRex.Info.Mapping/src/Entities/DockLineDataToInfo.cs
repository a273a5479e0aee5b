using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Entities
{
    /// <summary>
    /// Maps one reception dock line record to a DockLineInfo, converting the stored line type code
    /// to the DockLineType enum.
    /// </summary>
    public class DockLineDataToInfo : AbstractGenericMapper<plquais, DockLineInfo>
    {
        #region Méthodes protégées

        /// <summary>
        /// Méthode pour permettre l'implémentation de la transformation
        /// </summary>
        /// <param name="source">Objet source à transformer</param>
        /// <param name="context">Contexte optionnel de transformation (les transformateurs imbriqués
        /// vont utiliser le même contexte)</param>
        /// <returns>Objet transformé</returns>
        protected override DockLineInfo DoTransformation(plquais source, IMappingContext context)
        {
            // LineNumber and Capacity are explicit casts, so a stored value outside int range does
            // not fit LineNumber; LineType depends on EnumHelper accepting every code stored in
            // TYPLIG_LQ.
            DockLineInfo oDockLineInfo = new DockLineInfo
            {
                LineNumber = (int)source.NUMLIG_LQ,
                LineName = source.NUMAFF_LQ,
                ActiveData = source.ACTIVE_XX,
                LineType = EnumHelper.ToEnum<DockLineType>(source.TYPLIG_LQ),
                IsMultiple = source.MULTIP_LQ,
                Capacity = (decimal)source.CAPACI_LQ,
                Order = source.ORDRES_XX
            };
            // ActiveData and Order are copied as stored; filtering inactive lines and sorting are
            // left to callers.
            return oDockLineInfo;
        }

        #endregion
    }
}
