// Stand-in for the GALREVAN Search Service: keeps the documents it is sent in memory, and filters and pages them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.Common;
using GALREVAN.SearchService.Apis.Models;
using Microsoft.AspNetCore.Builder;

WebApplication app = WebApplication.Create(args);
var documents = new ConcurrentDictionary<string, SearchDocumentRequestModel>();

app.MapPost("/api/v1/index", (SearchDocumentRequestModel document) =>
{
    documents[document.Id] = document;
    return new ResponseObject<string> { Success = true, Data = document.Id };
});

app.MapPost("/api/v1/index/many", (List<SearchDocumentRequestModel> list) =>
{
    list.ForEach(document => documents[document.Id] = document);
    return new ResponseObject<List<string>> { Success = true, Data = list.Select(document => document.Id).ToList() };
});

app.MapDelete("/api/v1/index/{key}", (string key) =>
    new ResponseObject<string> { Success = documents.TryRemove(key, out _), Data = key });

app.MapGet("/api/v1/search/filter", (string? keyword, string? objectType, int pageSize, int currentPage) =>
{
    List<SearchDocumentRequestModel> matched = documents.Values
        .Where(document => document.ObjectType == objectType)
        .Where(document => string.IsNullOrEmpty(keyword) || new[] { document.Title, document.Description, document.SearchKeyword }
            .Any(field => field != null && field.Contains(keyword, StringComparison.OrdinalIgnoreCase)))
        .OrderBy(document => document.Id, StringComparer.Ordinal)
        .ToList();
    return new Pagination<SearchDocumentRequestModel>
    {
        Items = matched.Skip(pageSize * (currentPage - 1)).Take(pageSize).ToList(),
        TotalItems = matched.Count,
        PageSize = pageSize,
        CurrentPage = currentPage
    };
});

app.Run();
