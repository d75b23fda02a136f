/*
 * Returns a stored filter template with its terms, on top of the fields of ReturnBaseModel.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Core.Models.AdvancedFilter
{
    public class GetAdvancedFilterTemplateModel : ReturnBaseModel
    {
        public GetAdvancedFilterTemplateModel()
        {
            // A new instance starts with an empty rather than a null term list.
            this.Filter = new List<GetAdvancedFilterTermModel>();
        }

        public string AdvancedFilterTemplateId { get; set; }

        public string Name { get; set; }

        public List<GetAdvancedFilterTermModel> Filter { get; set; }
    }
}
