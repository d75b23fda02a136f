/*
 * Input for AdvancedFilterTemplateService.Update; its Filter list replaces all stored terms of the
 * named template.
 */
using System.Collections.Generic;

namespace PelveTix.Base.Core.Models.AdvancedFilter
{
    public class UpdateAdvancedFilterTemplateModel
    {
        public string AdvancedFilterTemplateId { get; set; }
        public string Name { get; set; }
        public List<AddAdvancedFilterTermModel> Filter { get; set; }
    }
}
