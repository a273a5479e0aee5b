/*
 * Names the three kinds of change to synchronize: create, update, delete.
 */
namespace CalreRex.Info
{
    public enum SyncOperation
    {
        Create, Update, Delete
    }
}
