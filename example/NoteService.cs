/*
 * Shows how a calling service builds a search client from one base URL and makes its own Note
 * records searchable. NoteService turns a note into a search document in BuildSearchDocument and
 * forwards saving and removal to its base class, passing "Note" as the object type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GALREVAN.SearchService.Apis.Models;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.SearchService.Client.Example
{
    // How a calling service sets up the client and makes its own records searchable; the tests use it too.
    public static class SearchClientSetup
    {
        /// <summary>
        /// Every call builds a new service collection and provider, and the URL under
        /// SearchServiceSettings:ServiceBaseUrl is the only configuration value they are given.
        /// </summary>
        public static ISearchClient Create(string serviceBaseUrl)
        {
            IConfiguration configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string?> { ["SearchServiceSettings:ServiceBaseUrl"] = serviceBaseUrl })
                .Build();
            return new ServiceCollection().RegisterSearchServiceComponents(configuration)
                .BuildServiceProvider().GetRequiredService<ISearchClient>();
        }
    }

    public class Note
    {
        public string Id { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string Metadata { get; set; } = string.Empty;
    }

    public class NoteService : SearchableServiceBase<Note>
    {
        public NoteService(ISearchClient searchClient) : base(searchClient, "Note")
        {
        }

        /// <summary>
        /// Id and Title are copied unchanged, and the keyword is derived from the Metadata string.
        /// ObjectType comes from the base class, which received "Note" in the constructor, the same
        /// type the searches query with.
        /// </summary>
        public override SearchDocumentRequestModel BuildSearchDocument(Note record)
        {
            return new SearchDocumentRequestModel
            {
                Id = record.Id,
                ObjectType = ObjectTypeName,
                Title = record.Title,
                SearchKeyword = GetKeywordFromMetadata(record.Metadata)
            };
        }

        public Task SaveAsync(Note note) => IndexAsync(note);

        public Task RemoveAsync(string id) => DeleteAsync(id);
    }
}
