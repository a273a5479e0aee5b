/*
 * Members are numbered 0 to 3 in declaration order, matching the Description on Patch.Operation.
 */
namespace Id.Solrinex.Info.Model.Entities;

public enum PatchOperation
{
    Create,
    Modify,
    Delete,
    DeleteAll
}
