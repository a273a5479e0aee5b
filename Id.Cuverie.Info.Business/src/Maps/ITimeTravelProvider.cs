/*
 * Contract giving, asynchronously, the travel time of a Travel in seconds.
 */
namespace Id.Cuverie.Info.Business.Maps;

public interface ITimeTravelProvider {
	Task<int> GetTimeTravelInSeconds(Travel travel);
}
