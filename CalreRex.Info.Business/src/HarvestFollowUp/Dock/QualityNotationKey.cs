namespace CalreRex.Info.Business.HarvestFollowUp.Dock
{
    using CalreRex.Data.Entities.Manager.HarvestFollowUp;
    using CalreRex.Data.Entities.Model;
    using BriroDor.Base;
    using Id.Service.Base;

    /// <summary>
    /// Clé de gestion des notes qualité
    /// </summary>
    public class QualityNotationKey : AbstractCodeBusinessKey<pntqual>
    {
        /// <summary>
        /// Clé DAL
        /// </summary>
        /// <returns>clé DAL</returns>
        public override IPrimaryKey<pntqual> ToPrimaryKey()
        {
            // The DAL key carries only the code, so two business keys with the same code address
            // the same quality grade record.
            return new QualityNotationPk()
            {
                Code = Code,
            };
        }
    }
}
