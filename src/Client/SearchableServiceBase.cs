/*
 * Base class for services that mirror their own records into the search index. A subclass maps a
 * record of type T to a search document. IndexAsync sends that single document through the batch
 * endpoint, and DeleteAsync removes an entry by key. GetKeywordFromMetadata flattens JSON metadata
 * into keyword text.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using GALREVAN.SearchService.Apis.Models;

namespace GALREVAN.SearchService.Client
{
    public abstract class SearchableServiceBase<T> : ISearchable
    {
        protected readonly ISearchClient SearchClient;
        protected readonly string ObjectTypeName;

        public SearchableServiceBase(ISearchClient searchClient,
            string objectTypeName)
        {
            SearchClient = searchClient;
            ObjectTypeName = objectTypeName;
        }

        public abstract SearchDocumentRequestModel BuildSearchDocument(T record);

        protected virtual async Task IndexAsync(T indexObject)
        {
            SearchDocumentRequestModel doc = BuildSearchDocument(indexObject);
            // A one-element array routes the single document through IndexManyAsync; the returned
            // Response is discarded.
            await SearchClient.IndexManyAsync(new SearchDocumentRequestModel[] { doc });
        }

        protected virtual async Task DeleteAsync(string key)
        {
            await SearchClient.DeleteAsync(key);
        }

        protected static string GetKeywordFromMetadata(string metaContent)
        {
            try
            {
                var keyword = string.Empty;
                // Expects a JSON array; for example [{"fieldValues":"a"},{"fieldValues":"b"}]
                // yields " a b", with a leading space.
                var conditionCollection = JsonSerializer.Deserialize<List<object>>(metaContent);
                foreach (var condition in conditionCollection)
                {
                    JsonElement element = (JsonElement)condition;
                    // Elements without a fieldValues property, or that are not objects, throw here
                    // and are skipped.
                    try
                    {
                        var fieldValues = element.GetProperty("fieldValues").ToString();
                        if (!string.IsNullOrWhiteSpace(fieldValues))
                        {
                            keyword += " " + fieldValues;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return keyword;
            }
            catch (Exception)
            {
                // Input that is not a JSON array, including the literal null, falls back to the
                // metadata with HTML stripped.
                return Framework.Common.Utils.StripHTML(metaContent);
            }
        }

    }
}
