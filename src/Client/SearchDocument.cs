/*
 * Holds one searchable item as settable properties: identity, display text, image, parent links,
 * extra info, type, keyword, the wrapped source object and access-control data.
 */
using GALREVAN.Framework.Common;
using System;
using System.Collections.Generic;
using GALREVAN.Framework.Common.ACL;

namespace GALREVAN.SearchService.Client
{
    public class SearchDocument : IACLObject
    {
        public string ApplicationId { get; set; }
        public string Id { get; set; }
        public string ImageUrl { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Both lists start null because neither has an initializer, so readers must check for null
        /// before use.
        /// </summary>
        public List<string> ParentIds { get; set; }
        public List<string> AdditionInfo { get; set; }
        public string ObjectType { get; set; }
        /// <summary>
        /// Typed as object, so any source value can be attached.
        /// </summary>
        public object Original { get; set; }
        public string SearchKeyword { get; set; }
        public ACLObject ACL { get; set; }
    }
}
