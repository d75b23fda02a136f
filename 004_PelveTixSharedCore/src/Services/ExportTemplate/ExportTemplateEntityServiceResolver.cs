using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Shared.Core.Services.ExportTemplate
{
    /// <summary>
    /// Resolves among the IExportTemplateEntityService instances registered in DI.
    /// </summary>
    public class ExportTemplateEntityServiceResolver : IExportTemplateEntityServiceResolver
    {
        private readonly IEnumerable<IExportTemplateEntityService> _exportTemplateEntityServices;

        public ExportTemplateEntityServiceResolver(IEnumerable<IExportTemplateEntityService> exportTemplateEntityServices)
        {
            _exportTemplateEntityServices = exportTemplateEntityServices;
        }

        public IExportTemplateEntityService ResolveById(string id)
        {
            // The == on strings is an ordinal, case-sensitive match. When two services share an
            // Id, the first in the sequence wins. Null is returned when none matches.
            return _exportTemplateEntityServices.FirstOrDefault(x => x.Id == id);
        }

        public IEnumerable<IExportTemplateEntityService> GetAllExportTemplateEntities()
        {
            // Returns the injected sequence itself, in the order it was given.
            return _exportTemplateEntityServices;
        }
    }
}
