/*
 * Input for AdvancedFilterTemplateService.Add: a named template for one LuceneEntityType plus its
 * filter terms, each of which is stored as an AdvancedFilterTerm under the template's id.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Core.Models.AdvancedFilter
{
    public class AddAdvancedFilterTemplateModel
    {
        public string AdvancedFilterTemplateId { get; set; }
        public string Name { get; set; }
        public LuceneEntityType Entity { get; set; }
        public List<AddAdvancedFilterTermModel> Filter { get; set; }
        /// <summary>
        /// When true, Add stores the caller's user id on the template; when false its UserId is
        /// left null.
        /// </summary>
        public bool UserTemplate { get; set; }
    }

    public class AddAdvancedFilterTermModel
    {
        public string Term { get; set; }
        public bool Has { get; set; }
        public LuceneEntityType Entity { get; set; }
    }
}
