/*
 * Validates a stock command asynchronously, either as a new command or, when Previous is set, as
 * an update that is refused once the earlier command is validated. It builds one ValidationContext
 * holding the command, the third, the company with its stock parameters, the model, article data
 * and three unit parameters. It passes that context and dal to four helpers, which add failures to
 * the same result in order: header, articles, components, administration. The quantity check runs
 * only if the result is still valid after them. Previous must be assigned before validation for
 * the update check to apply.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Validation;
using BriroDor.Base;

namespace CalreRex.Info.Business.Stocks.Validators;

internal class StockCommandInfoValidator(IDalApports dal) : AbstractAsyncValidator<StockCommandInfo>
{
	private readonly IDalApports dal = dal;
	/// <summary>
	/// When non-null, validation treats the command as an update of this earlier state and copies
	/// it into the context.
	/// </summary>
	public StockCommandInfo? Previous { get; internal set; }

	protected override async Task DoValidation(StockCommandInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
	{
		// to create a stock command, else to update
		if (Previous is not null && !CanBeModified(obj, result))
		{
			// A validated command ends here with its single failure, before any context data is
			// loaded.
			return;
		}

		var context = await CreateValidationContext(obj);

		var headerValidator = new StockCommandHeaderValidationHelper(dal, context);
		await headerValidator.Validate(result);

		var articleValidator = new StockCommandArticlesValidationHelper(dal, context);
		await articleValidator.Validate(result);

		var componentValidator = new StockCommandComponentsValidationHelper(dal, context);
		await componentValidator.Validate(result);

		var administrationValidator = new StockCommandAdministrationValidationHelper(dal, context);
		await administrationValidator.Validate(result);

		// stop validation if there are errors
		if (!result.IsValid)
		{
			// Skip the quantity check once any of the four helpers has added a failure.
			return;
		}

		var stockQuantityChecker = new StockCommandQuantityChecker(dal, context);
		await stockQuantityChecker.CheckQuantities(result);
	}

	private bool CanBeModified(StockCommandInfo obj, ValidationResult result)
	{
		// The null-forgiving operator holds because DoValidation calls this only when Previous is
		// set.
		if (Previous!.State == CommandState.Validated)
		{
			result.AddFailure(new ValidationFailure("La commande de stock est validée"));
			return false;
		}
		return true;
	}

	private async Task<ValidationContext> CreateValidationContext(StockCommandInfo obj)
	{
		var parameterManager = BriroDor.Base.ManagerFactory.GetManager<IParameterManager>(); 
		var thrManager = BriroDor.Base.ManagerFactory.GetManager<Data.Entities.Manager.Entities.IThirdManager>();
		var thirdQuery = thrManager.GetByCode(dal.Dal, new Data.Entities.Manager.Entities.ThirdPk { Code = obj.Third }).ReadOnly();
		var third = await thirdQuery.GetObjectAsync();

		var companyData = await LoadCompanyData(obj.Company);

		var context = new ValidationContext
		{
			Command = obj,
			Previous = Previous,
			Model = await GetModel(obj.Model),
			Company = companyData.Company,
			CompanyStockParams = companyData.CompanyStockParams,
			Third = third,
			Articles = await obj.GetArticleData(dal)
		};

		// The three unit codes are read by parameter key after the context is built and attached
		// as one group.
		context.Parameters = new ValidationContext.StockParameters
		{
			Eq1Unit = await parameterManager.ReadStringParameter(dal.Dal, "STOCK_UNIT_EQBOUT1"),
			HlUnit = await parameterManager.ReadStringParameter(dal.Dal, "STOCK_UNIT_HLCERCL"),
			LiterUnit = await parameterManager.ReadStringParameter(dal.Dal, "STOCK_UNIT_VOLLIT")
		};

		return context;
	}


	private async Task<ModelData?> GetModel(string? model)
	{
		// A null or empty model code gives a null Model without querying the model manager.
		if (string.IsNullOrEmpty(model))
		{
			return null;
		}

		var modelManager = BriroDor.Base.ManagerFactory.GetManager<IStockModelManager>();
		return await modelManager.GetByCodeWithInfos(dal.Dal, new StockModelPk { Code = model });
	}

	private async Task<(psociet? Company, psocstk? CompanyStockParams)> LoadCompanyData(string company)
	{
		var companyManager = BriroDor.Base.ManagerFactory.GetManager<Data.Entities.Manager.Entities.ICompanyManager>();
		var companyStockParamManager = BriroDor.Base.ManagerFactory.GetManager<ICompanyStockParametersManager>();
		// The left join keeps the matching company even without a stock-parameter row, in which
		// case the parameters come back null.
		var companyData = await companyManager.GetQuery(dal.Dal)
			.Where(s => s.CODSOC_SO.Equals(company))
			.LeftJoin(companyStockParamManager, c => c.CODSOC_SO, p => p.CODSOC_SO, (c, p) => new { Company = c, Parameters = p })
			.Select(x => new Tuple<psociet, psocstk?>(x.Company, x.Parameters))
			.ReadOnly()
			.FirstOrDefaultAsync();

		// When no company matches the code, both Company and CompanyStockParams in the context are
		// null.
		return companyData is not null ? (companyData.Item1, companyData.Item2) : (null, null);

	}
}
