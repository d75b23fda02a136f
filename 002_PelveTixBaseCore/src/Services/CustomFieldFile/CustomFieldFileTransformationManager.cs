/*
 * Works out which stored file transformation applies to each custom field entity. It merges the
 * definitions given by every registered transformation service with the stored file
 * transformations that are not deleted, matching them by name. The merged list is rebuilt from
 * storage and services on every call. The two lookup methods filter it, one by entity id and one
 * by file transformation id.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Models.CustomFieldFileTransformation;
using PelveTix.Shared.Core.Services.CustomFieldFile;

namespace PelveTix.Base.Core.Services.CustomFieldFile;

public class CustomFieldFileTransformationManager : ICustomFieldFileTransformationManager
{
    private readonly IEnumerable<ICustomFieldFileTransformationService> _customFieldDefinitionFileTransformationServices;
    private readonly IStorage _storage;

    public CustomFieldFileTransformationManager(IEnumerable<ICustomFieldFileTransformationService> customFieldDefinitionFileTransformationServices, IStorage storage)
    {
        _customFieldDefinitionFileTransformationServices = customFieldDefinitionFileTransformationServices;
        _storage = storage;
    }

    /// <summary>
    /// The merged list puts services with a higher sort order first, so FirstOrDefault returns the
    /// entry from the highest-ranked service that registered this entity. For example, if services
    /// with sort orders 10 and 5 both name entity "X", the order-10 entry is returned.
    /// </summary>
    public CustomFieldFileTransformationResult GetCustomFieldFileTransformationByEntity(string customFieldEntityId)
    {
        var result = GetMergedServiceTransformations().FirstOrDefault(x=> x.CustomFieldEntityId == customFieldEntityId);
        
        if (result != null)
        {
            return new CustomFieldFileTransformationResult()
            {
                Data = result
            };
        }

        // When nothing matches, Data stays unset and the caller gets only an error message name.
        return new CustomFieldFileTransformationResult()
        {
            ErrorMessageName = "No-registered-service-found"
        };
    }

    public IEnumerable<CustomFieldEntityFileTransformationServiceItem> GetServiceTransformationsByFileTransformationId(string fileTransformationId)
    {
        return GetMergedServiceTransformations().Where(x=> x.FileTransformationId == fileTransformationId).ToList();
    }

    public IEnumerable<CustomFieldEntityFileTransformationServiceItem> GetMergedServiceTransformations()
    {
        var result = new List<CustomFieldEntityFileTransformationServiceItem>();
        
        // Soft-deleted transformations are excluded, so a service definition that points at a
        // deleted transformation is dropped from the result.
        var defaultTransformations = _storage.FileTransformations.Where(x=> x.DeletedUtc == null).ToList();
        
        // OrderByDescending is stable, so services with equal sort order keep their injected
        // order.
        ICustomFieldFileTransformationService[] customFieldDefinitionFileTransformationServices = _customFieldDefinitionFileTransformationServices.OrderByDescending(x => x.GetSortOrder()).AsEnumerable().ToArray();

        foreach (var customFieldDefinitionFileTransformationService in  customFieldDefinitionFileTransformationServices)
        {
            var transformations = customFieldDefinitionFileTransformationService.GetCustomFieldDefinitionFileTransformations();

            foreach (var item in transformations)
            {
                // Definitions whose name matches no stored transformation are skipped without any
                // message. If several stored transformations share a name, the first one returned
                // by storage is used.
                var tf = defaultTransformations.FirstOrDefault(x => x.Name == item.FileTransformationName);
                
                if (tf != null)
                {
                    var resultItem = new CustomFieldEntityFileTransformationServiceItem()
                    {
                        CustomFieldEntityId = item.CustomFieldEntityId,
                        FileTransformationId = tf.FileTransformationId,
                        FileTransformationName = item.FileTransformationName, 
                        FileCategoryType = tf.FileCategoryType,
                        ExtraRelativePath = tf.ExtraRelativePath,
                        ImageSizes = tf.ImageSizes,
                        ServiceName =customFieldDefinitionFileTransformationService.GetName(),
                        ServiceModuleName =customFieldDefinitionFileTransformationService.GetModuleName(),
                        ServiceSortOrder =customFieldDefinitionFileTransformationService.GetSortOrder()
                    };
                    
                    result.Add(resultItem);
                }
            }
        }
        
        return result;
    }

    public string ErrorUrl => "#";
}
