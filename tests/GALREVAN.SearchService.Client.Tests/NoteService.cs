using System.Threading.Tasks;
using GALREVAN.SearchService.Apis.Models;

namespace GALREVAN.SearchService.Client.Tests
{
    public class Note
    {
        public string Id { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string Metadata { get; set; } = string.Empty;
    }

    // A caller's searchable service, written as a calling service writes one.
    public class NoteService : SearchableServiceBase<Note>
    {
        public NoteService(ISearchClient searchClient) : base(searchClient, "Note")
        {
        }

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
