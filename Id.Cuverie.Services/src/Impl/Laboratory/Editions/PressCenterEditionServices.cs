/*
 * Serves stored PDF documents over HTTP in three ways: listing their metadata by type and year,
 * searching them with a posted filter, and downloading one by identifier. Listing and searching
 * both build a FindOptions object of equality or IN criteria and pass it to a
 * PressCenterEditionWorker, which reads the records through the shared data access object.
 * Downloading does not use the worker. It loads the record through a manager obtained from
 * ManagerFactory and turns the record's Base64 text column into a PDF file response.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Editions;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Laboratory.Editions;
using Id.Cuverie.Model.Laboratory.Editions;
using Id.Cuverie.Services.Laboratory.Editions;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Impl.Laboratory.Editions
{
	[ApiController]
	[Route("CourrierPressoirServices")]
	[ApiExplorerSettings(GroupName = "Laboratory")]
	public class PressCenterEditionServices : ControllerBase, IPressCenterEditionServices
	{
		#region Ctor

		private IDalCuverie dal;

		public PressCenterEditionServices(IDalCuverie dal)
		{
			this.dal = dal;
		}

		#endregion
		
		#region GetAll

		/// <summary>
		/// Get PDF documents
		/// </summary>
		/// <param name="type">Document's type</param>
		/// <param name="year">Document's year</param>
		/// <returns>List of PDF documents</returns>
		[HttpGet]
		[Route("document/{type}/{year}")]
		[SwaggerResponse(200)]
		[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
		[SwaggerResponse(405, "Api key or user token is invalid / expired")]
		[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
		public async Task<IList<PressCenterEditionInfo>> GetDocuments(string type, string year)
		{
			// Create worker
			PressCenterEditionWorker worker = new PressCenterEditionWorker(this.dal);

			// Create filter
			FindOptions filter = GetDocumentsFilter(type, year);

			// Get documents
			return await worker.GetAll(filter);
		}

		#endregion

		#region Find and GetAll

		/// <summary>
		/// Adds one equality criterion for each argument that is not null. A null type or year
		/// leaves that column unfiltered, and when both are null the options carry no criteria at
		/// all.
		/// </summary>
		private FindOptions GetDocumentsFilter(string type, string year)
		{
			FindOptions filter = new FindOptions();

			if (type != null)
			{
				filter.AddCriterion(Criteria.Equals(DocpdfFields.TYPDOC_XX, type));
			}

			if (year != null)
			{
				filter.AddCriterion(Criteria.Equals(DocpdfFields.ANNEEV_XX, year));
			}

			return filter;
		}

		#endregion

		#region Find

		/// <summary>
		/// Looks up the record by identifier through the PDF document manager. It removes every
		/// CRLF pair from the Base64 column so that line-wrapped text still decodes, then streams
		/// the decoded bytes from memory as application/pdf.
		/// </summary>
		[HttpGet]
		[Produces("application/pdf")]
		[Route("document/{identifiant}")]
		[SwaggerResponse(200)]
		[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
		[SwaggerResponse(405, "Api key or user token is invalid / expired")]
		[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
		public async Task<IActionResult> GetDocument(string identifiant)
		{
			// Create manager
			IPdfDocumentManager manager = ManagerFactory.GetManager<IPdfDocumentManager>();

			// Find document
			docpdf info = await manager.GetByCode(dal.Dal, new PdfDocumentPk() { Identifier = identifiant }).GetObjectAsync();

			// Create file download result
			FileStreamResult result = new FileStreamResult(
				 new MemoryStream(Convert.FromBase64String(info.DOCPDF_XX.Replace("\r\n", ""))),
				 "application/pdf");

			// Every download gets this same file name, whatever identifier was requested.
			result.FileDownloadName = "Document.pdf";

			// Return result
			return result;
		}

		/// <summary>
		/// Find PDF documents
		/// </summary>
		/// <param name="pressCenterEditionFindModel"><see cref="PressCenterEditionFindModel"/></param>
		/// <returns>List of PDF documents</returns>
		[HttpPost]
		[Route("document/find")]
		[SwaggerResponse(200)]
		[SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
		[SwaggerResponse(405, "Api key or user token is invalid / expired")]
		[SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
		public async Task<IList<PressCenterEditionInfo>?> FindDocuments(PressCenterEditionFindModel pressCenterEditionFindModel)
		{
			// Create worker
			PressCenterEditionWorker worker = new PressCenterEditionWorker(this.dal);

			// Create filter
			FindOptions filter = CreateFindDocuments(pressCenterEditionFindModel.Filter);

			// Get documents
			return await worker.GetAll(filter);
		}

		/// <summary>
		/// Year is mandatory: without it a DataValidationException is thrown and no other field is
		/// read. With a year, start and end dates are converted by MappingTools.ToDateString and
		/// matched exactly against DATDEB_XX and DATFIN_XX, not as a range, and Thirds becomes an
		/// IN criterion on CODTIE_TI. Example: a year set, StartDate null and Thirds holding two
		/// codes give two criteria, year equality and an IN over the two codes.
		/// </summary>
		private FindOptions CreateFindDocuments(PressCenterEditionFilter filter)
		{
			FindOptions options = new FindOptions();

			if (filter.Year != null)
			{
				options.AddCriterion(Criteria.Equals(DocpdfFields.ANNEEV_XX, filter.Year));

				if (filter != null && filter.StartDate != null)
				{
					options.AddCriterion(Criteria.Equals(DocpdfFields.DATDEB_XX, MappingTools.ToDateString(filter.StartDate)));
				}

				if (filter != null && filter.EndDate != null)
				{
					options.AddCriterion(Criteria.Equals(DocpdfFields.DATFIN_XX, MappingTools.ToDateString(filter.EndDate)));
				}

				if (filter?.Thirds != null)
				{
					options.AddCriterion(Criteria.In(DocpdfFields.CODTIE_TI, filter.Thirds));
				}
			}
			else
			{
				throw new Common.Validation.DataValidationException("L'année est un paramètre obligatoire");
			}

			return options;
		}

		#endregion Find
	}
}
