/*
 * Declares the search service operations: indexing one or several documents, deleting an indexed
 * entry by key, and keyword searches filtered by object type that return paged results.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.Common;
using GALREVAN.SearchService.Apis.Models;

namespace GALREVAN.SearchService.Client
{
    public interface ISearchClient
    {
        Task<Response> IndexAsync(SearchDocumentRequestModel document);

        Task<Response> IndexManyAsync(IList<SearchDocumentRequestModel> documents);

        Task<Pagination<SearchDocumentRequestModel>> SearchAsync(string keyword, string objectType);

        Task<Pagination<SearchDocumentRequestModel>> SearchAsync(string keyword, string objectType, int pageSize, int currentPage);

        Task<Response> DeleteAsync(string key);
    }
}
