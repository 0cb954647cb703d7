/*
 * Search service client settings, extending the shared base settings with one obsolete base URL
 * property.
 */
using System;

namespace GALREVAN.SearchService.Client.Configs
{
    public class SearchServiceSettings : Framework.ServiceClient.Configs.BaseServiceSettings
    {
        [Obsolete("Use ServiceBaseUrl instead.")]
        public string? SearchServiceBaseUrl { get; set; }
    }
}
