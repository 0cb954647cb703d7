/*
 * Binds the SearchServiceSettings configuration section into a settings object and adds it and
 * SearchClient as singletons, returning the collection so calls can be chained.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.SearchService.Client
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterSearchServiceComponents(
            this IServiceCollection services, IConfiguration configuration)
        {
            var searchServiceSettings = configuration.GetSection("SearchServiceSettings").Get<Configs.SearchServiceSettings>()!;
            services.AddSingleton(searchServiceSettings);
            services.AddSingleton<ISearchClient, SearchClient>();
            return services;
        }
    }
}
