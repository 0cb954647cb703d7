using Xunit;

namespace GALREVAN.SearchService.Client.Tests
{
    public class KeywordTests
    {
        private static string Keyword(string metadata)
        {
            return new NoteService(null!).BuildSearchDocument(new Note { Metadata = metadata }).SearchKeyword;
        }

        [Fact]
        public void JsonConditionsGiveTheirFieldValuesAndOtherTextLosesItsHtml()
        {
            Assert.Equal(" red large",
                Keyword("[{\"fieldValues\":\"red\"},{\"fieldValues\":\" \"},{\"field\":\"size\"},{\"fieldValues\":\"large\"}]"));
            Assert.Equal("Hello world", Keyword("<p>Hello <b>world</b></p>"));
        }
    }
}
