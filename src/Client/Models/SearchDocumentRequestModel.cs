/*
 * Adds no members, so it carries exactly SearchDocument's properties.
 */
using GALREVAN.SearchService.Client;

namespace GALREVAN.SearchService.Apis.Models
{
    public class SearchDocumentRequestModel : SearchDocument
    {
    }
}
