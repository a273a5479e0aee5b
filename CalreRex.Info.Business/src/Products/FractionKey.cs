namespace CalreRex.Info.Business.Products
{
    using CalreRex.Data.Entities.Manager.Products;
    using CalreRex.Data.Entities.Model;
    using BriroDor.Base;
    using Id.Service.Base;

    /// <summary>
    /// C#<remarks>
    /// <para>Classe générée. Ne pas modifier.</para>
    /// </remarks>VB.NET<remarks>
    /// <para>Classe générée. Ne pas modifier.</para>
    /// </remarks>
    /// </summary>
    public class FractionKey : AbstractCodeBusinessKey<pfracti>
    {
        /// <summary>
        /// Builds the primary key from the business code alone.
        /// </summary>
        public override IPrimaryKey<pfracti> ToPrimaryKey()
        {
            return new FractionPk { Code = Code };
        }
    }

}
