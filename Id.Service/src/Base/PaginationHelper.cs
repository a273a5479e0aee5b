/*
 * Reads paging from the pageSize and pageNumber request headers into PagingOptions and writes the
 * range implied by its TotalCount back as response headers. Options stays null unless both headers
 * are present and the size parses, and then no paging headers are written.
 */
using Id.Common.Query;
using Id.Service.WebApiCore.Tools;
using Microsoft.AspNetCore.Http;
namespace Id.Service.Base;

public class PaginationHelper
{
	private string entity;
	private HttpContext context;

	public PagingOptions Options { get; set; }

	public PaginationHelper(string entity, HttpContext context)
	{
		this.entity = entity;
		this.context = context;
		Init();
	}

	private void Init()
	{
		Options = null;
		ReadPaginationParameters(out string pageSize, out string pageNumber);
		if (!string.IsNullOrEmpty(pageSize) && !string.IsNullOrEmpty(pageNumber))
		{
			if (!long.TryParse(pageSize, out long ps))
			{
				return;
			}

			// An unparseable page number falls back to the first page, while an unparseable size
			// turns paging off.
			if (!long.TryParse(pageNumber, out long pn))
			{
				pn = 1;
			}

			Options = new PagingOptions();
			Options.PageSize = ps;
			Options.CurrentPage = pn;
		}
	}

	private void ReadPaginationParameters(out string pageSize, out string pageNumber)
	{
		pageSize = HeadersTools.Get(context.Request.Headers, "pageSize");
		pageNumber = HeadersTools.Get(context.Request.Headers, "pageNumber");
	}

	public void SetPagingHeaders()
	{
		if (Options != null)
		{
			// With PageSize 10, CurrentPage 3 and TotalCount 25 this gives "21 - 25 | 25"; both
			// bounds are capped by the total.
			var rangeValue = $"{Math.Min(Options.PageSize * (Options.CurrentPage - 1) + 1, Options.TotalCount)} - {Math.Min(Options.PageSize * Options.CurrentPage, Options.TotalCount)} | {Options.TotalCount}";
			SetHeader("Content-Range", rangeValue);
			var rangeType = $"{entity} {Options.TotalCount}";
			SetHeader("Accept-Range", rangeType);
		}
	}

	private void SetHeader(string header, string value)
	{
		context.Response.Headers.Append(header, value);
	}
}
