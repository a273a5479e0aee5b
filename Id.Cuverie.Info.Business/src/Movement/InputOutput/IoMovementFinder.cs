/*
 * Searches input/output movements the current user may see. CreateFindOptions always restricts
 * results to the movement types the user is authorised to read and to the sites allowed by
 * SiteRightsEvaluator, then adds the optional filter criteria. FindMovements adds the requested
 * sort order, loads MovementData through the movement manager's loader, and maps each result to
 * IoMovementInfo. The loader includes details only when the options ask for them.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Id.Common.Mapping;
using Id.Common.Tools;

using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.InputOutput;
using BriroDor.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;


namespace Id.Cuverie.Info.Business.Movement.InputOutput
{
  public class IoMovementFinder
  {
    private IDalCuverie dal;


    public IoMovementFinder(IDalCuverie dal)
    {
      this.dal = dal;
    }


    public async Task<IList<IoMovementInfo>> FindMovements(IoMovementFilter filter, MovementOptions options)
    {
      FindOptions findOptions = await CreateFindOptions(filter);
      MovementFinder finder = new MovementFinder(dal);
      // options may be null: then no sort list is passed and details default to false.
      finder.AddOrder(findOptions, options?.Tris);

      IMovementManager manager = ManagerFactory.GetManager<IMovementManager>();

      IList<MovementData> movements = await manager.CreateMovementLoader(dal).LoadMovements(findOptions, options?.Details ?? false);
      return MapperFacade.MapList<MovementData, IoMovementInfo>(movements, null);
    }


    private async Task<FindOptions> CreateFindOptions(IoMovementFilter filter)
    {
      FindOptions options = new FindOptions();

      // When no type is readable, an equality on the placeholder "<None>" is used instead of an IN
      // with an empty list.
      IList<string> types = await GetReadableMovementTypes();
      if (types.Count == 0)
        options.AddCriterion(Criteria.Equals(MvtentFields.TYPNUM_MV, "<None>"));
      else
        options.AddCriterion(Criteria.In(MvtentFields.TYPNUM_MV, types));

      SiteRightsEvaluator rightsEvaluator = new SiteRightsEvaluator(dal);
      await rightsEvaluator.AddSitesFilter(options, MvtentFields.CODSIT_SE);

      // With a null filter only the type-rights and site-rights restrictions apply.
      if (filter == null)
        return options;

      // The enum value is compared through its Description() text, not its name.
      if (filter.MovementType != null)
        options.AddCriterion(Criteria.Equals(MvtentFields.TYPNUM_MV, filter.MovementType.Value.Description()));
      // Both date bounds are inclusive and compared through their ToDateString form.
      if (filter.StartDate != null)
        options.AddCriterion(Criteria.GreaterOrEquals(MvtentFields.DATMVT_MV, filter.StartDate.ToDateString()));
      if (filter.EndDate != null)
        options.AddCriterion(Criteria.LessOrEquals(MvtentFields.DATMVT_MV, filter.EndDate.ToDateString()));
      if (!string.IsNullOrEmpty(filter.Cistern))
        options.AddCriterion(Criteria.Equals(MvtentFields.CODCIT_CI, filter.Cistern));
      if (!string.IsNullOrEmpty(filter.Site))
        options.AddCriterion(Criteria.Equals(MvtentFields.CODSIT_SE, filter.Site));
      // True requires VALIDE_MV to equal the true marker from BoolToString. False accepts any
      // other value, so an empty or unexpected value counts as not valid.
      if (filter.ValidState != null)
      {
        if (filter.ValidState.Value)
          options.AddCriterion(Criteria.Equals(MvtentFields.VALIDE_MV, MappingTools.BoolToString(true)));
        else
          options.AddCriterion(Criteria.Different(MvtentFields.VALIDE_MV, MappingTools.BoolToString(true)));
      }

      return options;
    }


    /// <summary>
    /// Takes every string value of IoMovementNumberType and maps each to its permission option
    /// through MovementHelper. It keeps the types for which the current user passes
    /// Authorization.Check, awaiting one check per type in turn.
    /// </summary>
    private async Task<IList<string>> GetReadableMovementTypes()
    {
      IList<string> types = EnumHelper.GetAllStringValues<IoMovementNumberType>();

      UserContext ctx = UserHelper.CreateUserContext();
      IList<string> result = new List<string>();
      foreach (string tp in types)
      {
        string option = MovementHelper.GetOptionForMouvementKind(tp);
        if (await Authorization.Check(dal, ctx.User, option))
          result.Add(tp);
      }

      return result;
    }
  }
}
