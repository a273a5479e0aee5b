/*
 * Internal interface with a single parameterless AutoregisterItems operation.
 */
namespace Id.Service.Support;

internal interface IAutoRegisterHelper
{
    void AutoregisterItems();
}
