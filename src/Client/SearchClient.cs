/*
 * Calls the search service over HTTP with the HttpClient inherited from the base service client.
 * Each method appends a fixed API path directly to ServiceBaseUrl, so that setting needs its
 * trailing slash. Each method then reads the whole response body as a string and deserializes it
 * with Newtonsoft.Json without checking the status code.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.Common;
using GALREVAN.SearchService.Apis.Models;

namespace GALREVAN.SearchService.Client
{
    public class SearchClient : Framework.ServiceClient.BaseServiceClient, ISearchClient
    {
        /// <summary>
        /// Read on every call for ServiceBaseUrl; the obsolete SearchServiceBaseUrl is never used
        /// here.
        /// </summary>
        private readonly Configs.SearchServiceSettings _searchServiceSettings;

        public SearchClient(Configs.SearchServiceSettings searchServiceSettings) : base(searchServiceSettings)
        {
            _searchServiceSettings = searchServiceSettings;
        }

        public virtual async Task<Response> IndexAsync(SearchDocumentRequestModel document)
        {
            var path = $"{_searchServiceSettings.ServiceBaseUrl}api/v1/index";
            var httpContent = new StringContent(JsonConvert.SerializeObject(document), Encoding.UTF8, "application/json");
            var response = await Client.PostAsync(path, httpContent);
            var content = await response.Content.ReadAsStringAsync();
            // The body is parsed as a ResponseObject with a string payload and returned as
            // Response; an empty body deserializes to null.
            return JsonConvert.DeserializeObject<ResponseObject<string>>(content);
        }

        public virtual async Task<Response> IndexManyAsync(IList<SearchDocumentRequestModel> documents)
        {
            var path = $"{_searchServiceSettings.ServiceBaseUrl}api/v1/index/many";
            var httpContent = new StringContent(JsonConvert.SerializeObject(documents), Encoding.UTF8, "application/json");
            var response = await Client.PostAsync(path, httpContent);
            var content = await response.Content.ReadAsStringAsync();
            // The batch reply is parsed with a list-of-strings payload instead of a single string.
            return JsonConvert.DeserializeObject<ResponseObject<List<string>>>(content);
        }

        public virtual async Task<Response> DeleteAsync(string key)
        {
            // The key becomes the last path segment exactly as passed in.
            var path = $"{_searchServiceSettings.ServiceBaseUrl}api/v1/index/{key}";
            var response = await Client.DeleteAsync(path);
            var content = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<ResponseObject<string>>(content);
        }

        public virtual async Task<Pagination<SearchDocumentRequestModel>> SearchAsync(string keyword, string objectType)
        {
            // Defaults to the first page with 20 results per page.
            return await SearchAsync(keyword, objectType, 20, 1);
        }

        public virtual async Task<Pagination<SearchDocumentRequestModel>> SearchAsync(string keyword, string objectType, int pageSize, int currentPage)
        {
            // A null keyword or object type is sent as an empty string, and escaping keeps
            // characters such as '&' from splitting the query: "a&b" is sent as "a%26b".
            var escapedKeyword = Uri.EscapeDataString(keyword ?? string.Empty);
            var escapedObjectType = Uri.EscapeDataString(objectType ?? string.Empty);
            // Page size and page number go into the query unchecked.
            var path = $"{_searchServiceSettings.ServiceBaseUrl}api/v1/search/filter?keyword={escapedKeyword}&objectType={escapedObjectType}&pageSize={pageSize}&currentPage={currentPage}";
            var response = await Client.GetAsync(path);
            var content = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<Pagination<SearchDocumentRequestModel>>(content);
        }

    }
}
