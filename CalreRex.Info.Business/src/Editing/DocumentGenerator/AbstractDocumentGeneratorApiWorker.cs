using CalreRex.Data.Entities;
using CalreRex.Info.Business.External.DocumentGenerator;
using Id.Service.Caller;


namespace CalreRex.Info.Business.Editing.DocumentGenerator;

/// <summary>
/// Classe de base pour les workers utilisant l'API DocumentGenerator.
/// </summary>
public abstract class AbstractDocumentGeneratorApiWorker
{
    /// <summary>
    /// DAL Apports.
    /// </summary>
    protected readonly IDalApports dal;

    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="dal">Couche d'accès aux données.</param>
    protected AbstractDocumentGeneratorApiWorker(IDalApports dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Crée le caller pour l'API DocumentGenerator.
    /// </summary>
    protected async Task<DocumentGeneratorApiCaller> CreateCaller()
    {
        // A new caller is built and initialized on every call; parameters are resolved for the DAL
        // tenant so each tenant reaches its own DocumentGenerator settings.
        DocumentGeneratorApiCaller caller = new DocumentGeneratorApiCaller();
        await caller.Initialize(async () =>
        {
            return await Parameters.ParametersHandler.GetInstance(dal.Tenant).GetDocumentGeneratorParameters();
        });
        return caller;
    }

    /// <summary>
    /// Récupère les bytes d'un document généré par l'API.
    /// </summary>
    /// <typeparam name="T">Type des données du corps de la requête.</typeparam>
    /// <param name="reportName">Nom du rapport.</param>
    /// <param name="bodyData">Données du corps de la requête.</param>
    protected async Task<byte[]?> GetDocumentBytes<T>(string reportName, T bodyData)
        where T : class
    {
        DocumentGeneratorApiCaller caller = await CreateCaller();
        // The report is addressed by its numeric id, so two API calls are made per document: one
        // to resolve the name, one to generate.
        int idReport = await caller.GetReportId(reportName);

        // The report id goes into the query string while bodyData is sent as the request body.
        BasicBodyRequest<T> request = new BasicBodyRequest<T>($"Report/generate?reportID={idReport}", bodyData);
        return await caller.DownloadData(request);
    }
}
