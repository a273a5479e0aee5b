/*
 * Manages the current user's favourite data codes, grouped by a data type string, through the
 * favourite data manager. The user code is read once at construction. Every public method first
 * checks that user and type are non-empty and throws a DataValidationException otherwise. Adding
 * merges with stored favourites, setting replaces them, and deleting removes a whole type or a
 * single code.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Security.Base;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.Base;

public class DataFavoritesHandler
{
    private ILanteNiaDal dal;
    private string user;
    public DataFavoritesHandler(ILanteNiaDal dal)
    {
        this.dal = dal;
        // The user is captured once, so the handler keeps acting for the user who was logged in
        // when it was created.
        this.user = LoginValidation.GetCurrentUserCode();
    }
    public async Task<System.Collections.Generic.IList<string>> GetFavorites(string type)
    {
        Check(user, type);
        return await ManagerFactory.GetManager<IFavoriteDataManager>().GetFavorites(this.dal, user, type);
    }

    public async Task AddToFavorites(string type, System.Collections.Generic.IList<string> data)
    {
        Check(user, type);
        var manager = ManagerFactory.GetManager<IFavoriteDataManager>();
        var exists = await manager.GetFavorites(this.dal, user, type);
        // Except removes codes already stored and also repeats within data. For stored {A, B} and
        // data {B, C, C}, only C is created.
        var toadd = data.Except(exists).ToList();
        if (toadd != null && toadd.Count > 0)
        {
            var values = CreateFavorites(type, user, toadd);
            await manager.CreateAllAsync(this.dal, values.ToList());
        }
    }
    private System.Collections.Generic.IEnumerable<pfavdon> CreateFavorites(string type, string user, System.Collections.Generic.IList<string> values)
    {
        // Each distinct value gets a fresh identifier. The sequence is lazy, so callers
        // materialise it with ToList before creating.
        return values.Distinct().Select(value => new pfavdon()
        {
            IDTFAV_FD = IdGen.GetId(),
            CODUTI_UT = user,
            TYPDON_FD = type,
            CODDON_FD = value
        });
    }
    public async Task SetFavorites(string type, System.Collections.Generic.IList<string> data)
    {
        Check(user, type);
        // Existing favourites of the type are removed first, so an empty or null list clears them.
        await DeleteFavorites(type);
        if (data != null && data.Count > 0)
        {
            var manager = ManagerFactory.GetManager<IFavoriteDataManager>();
            var values = CreateFavorites(type, user, data);
            await manager.CreateAllAsync(this.dal, values.ToList());
        }
    }
    public async Task DeleteFavorites(string type, string value = null)
    {
        Check(user, type);
        var manager = ManagerFactory.GetManager<IFavoriteDataManager>();
        var criteria = new FindOptions();
        criteria.AddCriterion(Criteria.Equals("CODUTI_UT", user));
        criteria.AddCriterion(Criteria.Equals("TYPDON_FD", type));
        // Without a value, every favourite of this user and type is deleted.
        if (!string.IsNullOrEmpty(value))
        {
            criteria.AddCriterion(Criteria.Equals("CODDON_FD", value));
        }
        await manager.DeleteAllAsync(this.dal, criteria);

    }
    /// <summary>
    /// Both failures are collected before throwing, so one exception can report a missing user and
    /// a missing type together.
    /// </summary>
    private void Check(string user, string type)
    {
        var result = new ValidationResult();
        if (string.IsNullOrEmpty(user))
        {
            result.AddFailure(new ValidationFailure("user", user, $"L'utilisateur est inconnu pour la gestion des favoris"));
        }
        if (string.IsNullOrEmpty(type))
        {
            result.AddFailure(new ValidationFailure("type", type, $"Le type de données doit être spécifié pour la gestion des favoris"));
        }
        if (!result.IsValid)
        {
            throw new DataValidationException(result);
        }
    }

}
