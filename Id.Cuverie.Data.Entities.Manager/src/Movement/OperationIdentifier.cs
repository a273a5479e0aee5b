/*
 * Positional record with value equality. OperationIdentifierComparer orders it field by field, in
 * declaration order.
 */
namespace Id.Cuverie.Data.Entities.Manager.Movement;

using System;

public record OperationIdentifier(
    DateTime OperationDateTime,
    string MovementNumber,
    string OperationNumber,
    string LineType,
    string LineNumber
);
