// Stand-in for the GALREVAN framework, which no registry serves: only the members this library uses.
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace GALREVAN.Framework.ServiceClient.Configs
{
    public class BaseServiceSettings
    {
        public string? ServiceBaseUrl { get; set; }
    }
}

namespace GALREVAN.Framework.ServiceClient
{
    public abstract class BaseServiceClient
    {
        protected readonly HttpClient Client;

        protected BaseServiceClient(Configs.BaseServiceSettings settings)
        {
            Client = new HttpClient();
        }
    }
}

namespace GALREVAN.Framework.ApiUtils.Responses
{
    public class Response
    {
        public bool Success { get; set; }
    }

    public class ResponseObject<T> : Response
    {
        public T? Data { get; set; }
    }
}

namespace GALREVAN.Framework.Common
{
    public class Pagination<T>
    {
        public List<T> Items { get; set; } = new List<T>();
        public int TotalItems { get; set; }
        public int PageSize { get; set; }
        public int CurrentPage { get; set; }
    }

    public static class Utils
    {
        public static string StripHTML(string html)
        {
            return Regex.Replace(html, "<[^>]*>", string.Empty);
        }
    }
}

namespace GALREVAN.Framework.Common.ACL
{
    public interface IACLObject
    {
    }

    public class ACLObject
    {
    }
}
