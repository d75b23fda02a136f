/*
 * Finds which stored file transformation applies to a custom field entity by asking each
 * registered transformation service for its entity-to-transformation definitions. Services are
 * tried from highest to lowest sort order, and the first one that defines the entity decides the
 * outcome. Its named transformation is looked up in storage and returned together with that
 * service's module name, name and sort order. Failures come back as a result carrying an error
 * message name, not as exceptions.
 */
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data;

namespace PelveTix.Shared.Core.Services.CustomFieldFile
{
    public class CustomFieldFileManager : ICustomFieldFileManager
    {
        private IEnumerable<ICustomFieldFileTransformationService> _customFieldDefinitionFileTransformationServices;
        private IStorage _storage;

        public CustomFieldFileManager(IEnumerable<ICustomFieldFileTransformationService> customFieldDefinitionFileTransformationServices,
            IStorage storage)
        {
            _customFieldDefinitionFileTransformationServices = customFieldDefinitionFileTransformationServices;
            _storage = storage;
        }

        public CustomFieldFileTransformationResult GetCustomFieldFileTransformationByEntity(string customFieldEntityId)
        {
            // Descending order means a service with sort order 10 is asked before one with 5, and
            // equal sort orders keep their registration order because LINQ ordering is stable.
            foreach (var customFieldDefinitionFileTransformationService in _customFieldDefinitionFileTransformationServices.OrderByDescending(x => x.GetSortOrder()).AsEnumerable())
            {
                var customFieldDefinitionFileTransformations = customFieldDefinitionFileTransformationService.GetCustomFieldDefinitionFileTransformations();
                var customFieldEntityDefinition = customFieldDefinitionFileTransformations.FirstOrDefault(x => x.CustomFieldEntityId == customFieldEntityId);
                if (customFieldEntityDefinition != null)
                {
                    var serviceName = customFieldDefinitionFileTransformationService.GetName();
                    // Matches by name only among rows whose DeletedUtc is null.
                    var fileTransformation = _storage.FileTransformations.FirstOrDefault(x => x.Name == customFieldEntityDefinition.FileTransformationName && x.DeletedUtc == null);
                    if (fileTransformation != null)
                    {
                        return new CustomFieldFileTransformationResult
                        {
                            FileTransformationId = fileTransformation.FileTransformationId,
                            FileTransformationName = fileTransformation.Name,
                            FileCategoryType = fileTransformation.FileCategoryType,
                            ExtraRelativePath = fileTransformation.ExtraRelativePath,
                            ImageSizes = fileTransformation.ImageSizes,
                            ModuleName = customFieldDefinitionFileTransformationService.GetModuleName(),
                            ServiceName = serviceName,
                            ServiceSortOrder = customFieldDefinitionFileTransformationService.GetSortOrder()
                        };
                    }

                    // The search stops here, so a lower-ranked service that defines the same
                    // entity is not tried when this transformation is missing or deleted.
                    return new CustomFieldFileTransformationResult { ErrorMessageName = "Filetransformation-not-found" };
                }
            }

            // Reached when no service defines the entity, including when no services are
            // registered.
            return new CustomFieldFileTransformationResult { ErrorMessageName = "No-registered-service-found" };
        }

        public string ErrorUrl => "https://google.se";
    }
}
