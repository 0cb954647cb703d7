/*
 * Declares no members, so implementing it requires nothing.
 */
namespace GALREVAN.SearchService.Client
{
    public interface ISearchable
    {
    }
}
