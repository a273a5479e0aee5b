/*
 * Visitor with one asynchronous method per operation ending kind: single tank, multiple tanks,
 * product, bottling, and tanks without volume.
 */
using System.Threading.Tasks;

namespace Id.Cuverie.Model.Movement.Winery.Tools;

public interface IOperationEndingVisitor
{
    Task VisitSingleTank( SingleTankEndingInfo ending );
    Task VisitMultipleTanks( MultipleTanksEndingInfo ending );
    Task VisitProduct( ProductEndingInfo ending );
    Task VisitBottling( BottlingEndingInfo ending );
    Task VisitTanksWithoutVolume( MultipleTanksWithoutVolumeEndingInfo ending );
}
