/*
 * xUnit tests that run the real client over HTTP against the in-memory search server. One fixture
 * starts the server and builds one client that every test in the class shares, so documents
 * indexed by one test stay visible to the others. Each test therefore uses its own object type and
 * ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.Common;
using GALREVAN.SearchService.Apis.Models;
using GALREVAN.SearchService.Client.Example;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace GALREVAN.SearchService.Client.Tests
{
    // Starts the Search Service stand-in on a free loopback port, and sets up the client as the example does.
    public class SearchServiceFixture : IDisposable
    {
        private readonly WebApplicationFactory<Program> _factory = new WebApplicationFactory<Program>();

        public ISearchClient Client { get; }

        public SearchServiceFixture()
        {
            // Kestrel on port 0 opens a real socket on an OS-chosen port, so the client's own
            // HttpClient can reach it. This must come before StartServer.
            _factory.UseKestrel(0);
            _factory.StartServer();
            // The address is read after the server has started and goes through the same setup the
            // example uses.
            Client = SearchClientSetup.Create(_factory.ClientOptions.BaseAddress.ToString());
        }

        public void Dispose() => _factory.Dispose();
    }

    public class SearchClientTests : IClassFixture<SearchServiceFixture>
    {
        private readonly ISearchClient _client;

        public SearchClientTests(SearchServiceFixture fixture)
        {
            _client = fixture.Client;
        }

        /// <summary>
        /// Description and SearchKeyword stay unset, so keyword matches for these documents can
        /// only come from Title.
        /// </summary>
        private static SearchDocumentRequestModel Document(string id, string objectType, string title) =>
            new SearchDocumentRequestModel { Id = id, ObjectType = objectType, Title = title };

        private static string[] Ids(Pagination<SearchDocumentRequestModel> page) => page.Items.Select(document => document.Id).ToArray();

        [Fact]
        public void KeywordIsTheJsonConditionsFieldValuesElseTheTextWithoutHtml()
        {
            // Only BuildSearchDocument is called, so the note is never saved.
            string Keyword(string metadata) => new NoteService(_client).BuildSearchDocument(new Note { Metadata = metadata }).SearchKeyword;
            // The expected value means that entries with only whitespace or with no fieldValues
            // add nothing, and each kept value is preceded by a space: " red" + " large" gives "
            // red large".
            Assert.Equal(" red large", Keyword("[{\"fieldValues\":\"red\"},{\"fieldValues\":\" \"},{\"field\":\"size\"},{\"fieldValues\":\"large\"}]"));
            Assert.Equal("Hello world", Keyword("<p>Hello <b>world</b></p>"));
        }

        [Fact]
        public async Task IndexedDocumentIsFoundByKeywordAndObjectType()
        {
            Assert.True((await _client.IndexAsync(Document("order-1", "Order", "Blue Chair"))).Success);
            // Both documents have the same title but different types, so only the type filter
            // keeps invoice-1 out. The lower-case "chair" also finds "Chair".
            await _client.IndexAsync(Document("invoice-1", "Invoice", "Blue Chair"));
            Assert.Equal(new[] { "order-1" }, Ids(await _client.SearchAsync("chair", "Order")));
            Assert.Empty((await _client.SearchAsync("table", "Order")).Items);
        }

        [Fact]
        public async Task IndexManyReturnsTheIdsAndANullKeywordSearchPagesAllOfTheType()
        {
            Response response = await _client.IndexManyAsync(new[] { Document("page-1", "Page", "First"), Document("page-2", "Page", "Second") });
            // The cast requires the response to be a ResponseObject<List<string>> at run time,
            // otherwise it throws InvalidCastException.
            Assert.Equal(new[] { "page-1", "page-2" }, ((ResponseObject<List<string>>)response).Data);
            // A null keyword matches every "Page" document. Sorted by id they are page-1 and
            // page-2. With one item per page, page 2 skips 1×(2−1)=1 and takes 1, which gives
            // page-2, while TotalItems still counts both.
            Pagination<SearchDocumentRequestModel> page = await _client.SearchAsync(null!, "Page", 1, 2);
            Assert.Equal(new[] { "page-2" }, Ids(page));
            Assert.Equal(2, page.TotalItems);
        }

        [Fact]
        public async Task DeleteRemovesTheDocumentFromSearch()
        {
            await _client.IndexAsync(Document("gone-1", "Gone", "Old"));
            Assert.True((await _client.DeleteAsync("gone-1")).Success);
            Assert.Empty((await _client.SearchAsync("old", "Gone")).Items);
        }

        [Fact]
        public async Task SearchableServiceIndexesAndDeletesItsRecords()
        {
            NoteService notes = new NoteService(_client);
            await notes.SaveAsync(new Note { Id = "note-1", Title = "Minutes", Metadata = "[{\"fieldValues\":\"budget\"}]" });
            // The title "Minutes" does not contain "budget", so this match can only come from the
            // keyword built from the metadata.
            Assert.Equal(new[] { "note-1" }, Ids(await _client.SearchAsync("budget", "Note")));
            await notes.RemoveAsync("note-1");
            Assert.Empty((await _client.SearchAsync("budget", "Note")).Items);
        }
    }
}
