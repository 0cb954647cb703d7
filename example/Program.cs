// A calling back-end service: sets up the client, indexes its notes, searches and deletes.
using System;
using System.Linq;
using System.Threading.Tasks;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.Common;
using GALREVAN.SearchService.Apis.Models;
using GALREVAN.SearchService.Client;
using GALREVAN.SearchService.Client.Example;

// The first command-line argument, when given, replaces the loopback default as the Search Service
// address.
ISearchClient searchClient = SearchClientSetup.Create(args.Length > 0 ? args[0] : "http://127.0.0.1:5005/");
NoteService notes = new NoteService(searchClient);

// Metadata comes in two forms: a JSON array of fieldValues entries and HTML, which are the two
// forms the tests check the keyword for.
await notes.SaveAsync(new Note { Id = "note-1", Title = "Budget meeting", Metadata = "[{\"fieldValues\":\"finance\"},{\"fieldValues\":\"2027\"}]" });
await notes.SaveAsync(new Note { Id = "note-2", Title = "Quarterly report", Metadata = "<p>Figures for <b>finance</b></p>" });
await notes.SaveAsync(new Note { Id = "note-3", Title = "Team lunch", Metadata = "<p>Friday</p>" });

async Task PrintSearchAsync(string keyword)
{
    Pagination<SearchDocumentRequestModel> found = await searchClient.SearchAsync(keyword, "Note");
    Console.WriteLine($"'{keyword}': {string.Join(", ", found.Items.Select(document => document.Title))} (total {found.TotalItems})");
}

await PrintSearchAsync("finance");
// This deletes through the client directly rather than through NoteService.RemoveAsync.
Response deleted = await searchClient.DeleteAsync("note-2");
Console.WriteLine($"delete note-2: success {deleted.Success}");
// The search runs again after the delete, so any difference from the first result shows the
// removal of note-2.
await PrintSearchAsync("finance");
