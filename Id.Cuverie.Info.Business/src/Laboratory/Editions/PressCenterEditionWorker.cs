/*
 * Derives from BasicDataReader over PressCenterEditionInfo, docpdf and uint, passing the
 * data-access object to the base constructor and adding nothing else.
 */
using Id.Service.Base;
using Id.Cuverie.Model.Laboratory.Editions;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities;

namespace Id.Cuverie.Info.Business.Laboratory.Editions
{
    public class PressCenterEditionWorker : BasicDataReader<PressCenterEditionInfo, docpdf, uint>
    {
        public PressCenterEditionWorker(IDalCuverie dal) : base(dal)
        {
        }
    }
}
