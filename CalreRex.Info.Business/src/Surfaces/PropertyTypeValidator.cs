/*
 * Validates a property type before it is saved, adding each failure to the ValidationResult rather
 * than stopping at the first. Whether previousObj is null decides the mode: without one the code
 * must not already exist, and with one the previous object's code must still exist. Labels, type
 * and share settings are checked next, with external surface input and the share code tied to the
 * chosen type and share type.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Info.Model.Surfaces;
using Id.Common.Tools;
using BriroDor.Base;
using System.Threading.Tasks;
using Id.Common.Validation;
using System.Threading;
using Id.Common.Condition;
using Conditions = Id.Common.Condition.Conditions;

namespace CalreRex.Info.Business.Surfaces;

public class PropertyTypeValidator : AbstractAsyncValidator<PropertyTypeInfo>
{
    private IDalApports dal;
    private PropertyTypeInfo? previousObj;

    public PropertyTypeValidator(IDalApports dal, PropertyTypeInfo? previousObj)
    {
        this.dal = dal;
        this.previousObj = previousObj;
    }

    protected override async Task DoValidation(PropertyTypeInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        Check(result, Conditions.IsNotNull<PropertyTypeInfo>(), obj, nameof(PropertyTypeInfo), "L'objet PropertyTypeInfo ne peut pas être null");

        Check(result, Conditions.IsRequired<string>(), obj?.Code, "Code", "Le code est obligatoire");
        IPropertyTypeManager manager = ManagerFactory.GetManager<IPropertyTypeManager>();
        // The lookup runs on every call, and only on a creation does a hit mean the code is
        // already taken.
        bool exists = await manager.CheckIfExistsAsync(dal.Dal, new PropertyTypePk { Code = obj?.Code });
        if (previousObj == null && exists)
        {
            result.AddFailure(new ValidationFailure("Code", obj?.Code, "Le faire valoir existe déjà"));
        }
        // On an update this looks up the previous object's code, not the new one, and the failure
        // is reported under the new code.
        bool previousExists = await manager.CheckIfExistsAsync(dal.Dal, new PropertyTypePk { Code = previousObj?.Code });
        if (previousObj != null && !previousExists)
        {
            result.AddFailure(new ValidationFailure("Code", obj?.Code, "Le faire valoir n'existe pas"));
        }

        Check(result, Conditions.IsRequired<string>(), obj?.Label, "Libelle", "Le libellé est obligatoire");
        Check(result, Conditions.IsRequired<string>(), obj?.ShortLabel, "LibelleReduit", "Le libellé réduit est obligatoire");

        Check(result, Conditions.IsRequired<PropertyTypeInfo.PropertyKind>(), obj.Type, "Type", "Le type de faire valoir est obligatoire");
        Check(result, Conditions.IsInEnum<PropertyTypeInfo.PropertyKind>(), obj.Type, "Type", "Le type de faire valoir n'est pas valide");

        if (obj?.ExternalSurfaceInput == true)
        {
            // Types are compared through their Description strings, so only CULTURE and PEPINIERE
            // accept external surface input.
            Check(result, Conditions.IsIn(new string[] { PropertyTypeInfo.PropertyKind.CULTURE.Description(), PropertyTypeInfo.PropertyKind.PEPINIERE.Description() }), obj.Type.Description(), "SaisieSurfaceExterieure", "La saisie de surface extérieure ne peut pas être activée pour ce faire valoir");
        }

        if (obj?.ShareType != null)
        {
            Check(result, Conditions.IsInEnum<PropertyTypeInfo.PropertyShareType>(), obj.ShareType, "TypePartage", "Le type de partage n'est pas valide");
        }
        // A SHAREDWITH share type must also name the code it is shared with.
        if (obj.ShareType.Equals(PropertyTypeInfo.PropertyShareType.SHAREDWITH))
        {
            Check(result, Conditions.IsRequired<string>(), obj?.ShareCode, "CodePartage", "Le code de partage n'est pas renseigné ");
        }
    }
}
