/*
 * Inherits every member of AbstractTabledInfo and adds none of its own.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Base
{
    public class ActiveIngredientInfo : AbstractTabledInfo
    {
    }
}
