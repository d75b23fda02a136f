/*
 * Serves the admin area's custom field pages by reading custom field rows straight from storage
 * and sending adds, updates and deletes through the custom field service. Reads are scoped to one
 * tenant and skip rows with a deletion time. Save decides between add and update by whether the
 * service already returns a field for the id. Separately, CustomFieldUrlFiles gathers an entity's
 * stored files through its file transformation, and those of any related entities, into one link
 * list, and returns a single placeholder entry when none are found.
 */
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Auth.Contract.Models;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Definitions.TestData;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Services.CustomFieldFile;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class CustomFieldWebAppService
{
    /// <summary>
    /// Reads use the storage sets directly, while writes and single-field lookups go through the
    /// custom field service; the transformation manager and file fetch service are only used by the
    /// file link methods.
    /// </summary>
    private readonly IStorage _storage;
    private readonly ICustomFieldService _customFieldService;
    private readonly ICustomFieldEntityService _customFieldEntityService;
    private readonly IFileStorageFetchWebAppService _fileStorageFetchWebAppService;
    private readonly ICustomFieldFileTransformationManager _customFieldFileTransformationManager;
    public CustomFieldWebAppService(IStorage storage, ICustomFieldService customFieldService, ICustomFieldEntityService customFieldEntityService, IFileStorageFetchWebAppService fileStorageFetchWebAppService, ICustomFieldFileTransformationManager customFieldFileTransformationManager)
    {
        _storage = storage;
        _customFieldService = customFieldService;
        _customFieldEntityService = customFieldEntityService;
        _fileStorageFetchWebAppService = fileStorageFetchWebAppService;
        _customFieldFileTransformationManager = customFieldFileTransformationManager;
    }

    public List<CustomFieldKeyValueViewModel> GetCustomFieldsKeyValues(string customFieldEntityId, string activeTenantId)
    {
        // Rows with a DeletedUtc value count as removed and are never listed; the list is sorted
        // by Title after projection, so fields from different tabs are interleaved alphabetically.
        var list = _storage.CustomFields.Where(x => x.CustomFieldEntityId == customFieldEntityId && x.TenantId == activeTenantId && x.DeletedUtc == null).Select(x => new CustomFieldKeyValueViewModel() { TabName = x.TabName, Title = x.Title, CustomFieldId = x.CustomFieldId }).OrderBy(x => x.Title).ToList();

        return list;
    }

    public AuthCustomFieldModel? GetById(string id, string tenantId)
    {
        // Returns null when the id is unknown, belongs to another tenant, or has been
        // soft-deleted.
        var data = _storage.CustomFields.Where(x => x.CustomFieldId == id && x.DeletedUtc == null && x.TenantId == tenantId).Select(x => new AuthCustomFieldModel()
        {
            CustomFieldId = x.CustomFieldId,
            Title = x.Title,
            CustomFieldEntityId = x.CustomFieldEntityId,
            TabName = x.TabName,
            DataType = x.DataType,
            FieldType = x.FieldType,
            FieldNeedToBeAnonymized = x.FieldNeedToBeAnonymized,
            OptionValuesJson = x.OptionValuesJson,
            OptionFieldsJson = x.OptionFieldsJson,
            CreatedUtc = x.CreatedUtc,
            ModifiedUtc = x.ModifiedUtc
        }).FirstOrDefault();

        return data;
    }

    public IEnumerable<AuthCustomFieldModel> GetAllImplemented()
    {
        // The fields come from the fixed implemented-field definitions rather than storage, so
        // both timestamps are the time of projection; because Select runs lazily, each enumeration
        // of the result builds new models with a fresh time.
        return CustomFieldImplementedData.GetAll().Select(x => new AuthCustomFieldModel()
        {
            CustomFieldId = x.CustomFieldId,
            CustomFieldEntityId = x.CustomFieldEntityId,
            OptionValuesJson = x.OptionValuesJson,
            OptionFieldsJson = x.OptionFieldsJson,
            DataType = x.DataType,
            FieldType = x.FieldType,
            CreatedUtc = DateTime.UtcNow,
            ModifiedUtc = DateTime.UtcNow,
            TabName = x.TabName,
            Title = x.Title,
            FieldNeedToBeAnonymized = x.FieldNeedToBeAnonymized,
            Encrypted = x.Encrypted
        });
    }

    /// <summary>
    /// Paging is applied after filtering and sorting, so skip 20 and take 10 returns the 21st to
    /// 30th matching fields.
    /// </summary>
    public ServerResponse<List<AuthCustomFieldModel>> GetAll(int skip, int take, SortType sort, string customFieldEntityId, string tenantId)
    {

        var data = _storage.CustomFields.Where(x => x.DeletedUtc == null && x.TenantId == tenantId).Select(x => new AuthCustomFieldModel()
        {
            CustomFieldId = x.CustomFieldId,
            Title = x.Title,
            CustomFieldEntityId = x.CustomFieldEntityId,
            CustomFieldEntityName = x.CustomFieldEntity.Name,
            TabName = x.TabName,
            DataType = x.DataType,
            FieldType = x.FieldType,
            FieldNeedToBeAnonymized = x.FieldNeedToBeAnonymized,
            OptionValuesJson = x.OptionValuesJson,
            OptionFieldsJson = x.OptionFieldsJson,
            CreatedUtc = x.CreatedUtc,
            ModifiedUtc = x.ModifiedUtc,
            Encrypted = x.Encrypted
        });

        // A null or empty entity id leaves every field of the tenant in the result.
        if (!string.IsNullOrEmpty(customFieldEntityId))
        {
            data = data.Where(x => x.CustomFieldEntityId == customFieldEntityId);
        }

        // Only Newest and Oldest add an order; any other sort value leaves the rows in whatever
        // order storage returns them.
        switch (sort)
        {
            case SortType.Newest:
                data = data.OrderByDescending(x => x.CreatedUtc);
                break;
            case SortType.Oldest:
                data = data.OrderBy(x => x.CreatedUtc);
                break;
        }

        // Zero or negative values switch the step off, so take 0 returns all remaining rows
        // instead of none.
        if (skip > 0)
        {
            data = data.Skip(skip);
        }

        if (take > 0)
        {
            data = data.Take(take);
        }

        return new ServerResponse<List<AuthCustomFieldModel>>()
        {
            Data = data.ToList()
        };
    }

    public ServerResponse<string> Save(AddCustomFieldModel data, string tenantId)
    {
        try
        {
            // A null result is taken to mean the id is new, so an empty or unknown CustomFieldId
            // always goes to Add, and the caller's tenant is passed along for the insert.
            var result = _customFieldService.Get(data.CustomFieldId);
            if (result == null)
            {
                return _customFieldService.Add(data, tenantId);
            }

            // Every editable property is copied across, including ReadOnly and AdditionalSettings,
            // so a client that leaves them out sends their default values.
            return _customFieldService.Update(new UpdateCustomFieldModel()
            {
                CustomFieldId = data.CustomFieldId,
                Title = data.Title,
                DataType = data.DataType,
                FieldType = data.FieldType,
                CustomFieldEntityId = data.CustomFieldEntityId,
                TabName = data.TabName,
                FieldNeedToBeAnonymized = data.FieldNeedToBeAnonymized,
                OptionFieldsJson = data.OptionFieldsJson,
                OptionValuesJson = data.OptionValuesJson,
                Encrypted = data.Encrypted,
                ReadOnly = data.ReadOnly,
                AdditionalSettings = data.AdditionalSettings
            }, tenantId);
        }
        catch (CustomValidationException ex)
        {
            // A refused field comes back as its error keys, as the other web app services do.
            return new ServerResponse<string> { Errors = ex.ErrorKeys };
        }
    }


    public ServerResponse Add(AddCustomFieldModel data, string tenantId)
    {
        return _customFieldService.Add(data, tenantId);
    }

    /// <summary>
    /// The service's own result from Update is not returned; the field is read again by id, so the
    /// caller sees the stored state after the change.
    /// </summary>
    public AuthCustomFieldModel Update(UpdateCustomFieldModel data, string tenantId)
    {
        var customFieldId = data.CustomFieldId;
        _customFieldService.Update(data, tenantId);

        var result = _customFieldService.Get(customFieldId);
        return result;
    }

    public ServerResponse Delete(string id, string tenantId)
    {
        // The service reports only success or failure, which is turned into an error list that is
        // empty on success and holds one generic message otherwise.
        var result = _customFieldService.Delete(id, tenantId);
        return new ServerResponse()
        {
            Errors = result ? new List<string>() : new List<string>() { "Could not delete custom field" }
        };
    }


    public ServerResponse<AddCustomFieldViewModel> GetAddCustomFieldViewModel()
    {
        // Both lists are materialised below, so the view model holds fixed copies and the
        // implemented fields share one projection time.
        var implementedCustomFields = GetAllImplemented();

        var customFieldEntities = _customFieldEntityService.GetAll();
        return new ServerResponse<AddCustomFieldViewModel>()
        {
            Data = new AddCustomFieldViewModel()
            {
                CustomFields = implementedCustomFields.ToList(),
                CustomFieldEntities = customFieldEntities.ToList(),
            }
        };
    }

    public ServerResponse<EditCustomFieldViewModel> GetEditCustomFieldViewModel(string customFieldId)
    {
        // An id that Get does not find yields null here, and reading its members below then throws
        // instead of returning an error response.
        var customField = _customFieldService.Get(customFieldId);

        return new ServerResponse<EditCustomFieldViewModel>()
        {
            Data = new EditCustomFieldViewModel()
            {
                CustomFieldEntityId = customField.CustomFieldEntityId,
                CustomFieldId = customField.CustomFieldId,
                Encrypted = customField.Encrypted,
                DataType = customField.DataType,
                FieldNeedToBeAnonymized = customField.FieldNeedToBeAnonymized,
                FieldType = customField.FieldType,
                OptionFieldsJson = customField.OptionFieldsJson,
                OptionValuesJson = customField.OptionValuesJson,
                TabName = customField.TabName,
                Title = customField.Title,
            }
        };
    }


    /// <summary>
    /// Links are collected in order: the entity's own files first, then each relation's files in
    /// the order the relations are listed, each group sorted on its own, so the whole list is not
    /// sorted as one.
    /// </summary>
    public List<CustomFieldUrlFile> CustomFieldUrlFiles(string entityId, string customFieldEntityId, string tenantId, string serverAddress, CustomFieldAdditionalInfo? customFieldAdditionalInfo = null)
    {
        var urlInfoFiles = new List<CustomFieldUrlFile>();

        var mainTransformationResult =
            _customFieldFileTransformationManager.GetCustomFieldFileTransformationByEntity(customFieldEntityId);
        // An entity type without a valid file transformation contributes no files but does not
        // stop the relation lookup.
        if (mainTransformationResult.IsValid)
        {
            var mainFiles = GetCustomFieldUrlFiles(serverAddress, tenantId, entityId, mainTransformationResult.Data.FileTransformationId);
            if (mainFiles != null && mainFiles.Any())
            {
                urlInfoFiles.AddRange(mainFiles);
            }
        }

        if (customFieldAdditionalInfo?.Relations != null)
        {
            foreach (var relation in customFieldAdditionalInfo.Relations)
            {
                // Relations without an entity type are skipped quietly rather than failing the
                // whole list.
                if (relation == null || string.IsNullOrEmpty(relation.CustomFieldEntityId))
                {
                    continue;
                }

                var transformationResult = _customFieldFileTransformationManager.GetCustomFieldFileTransformationByEntity(relation.CustomFieldEntityId);
                if (!transformationResult.IsValid)
                {
                    continue;
                }

                // The relation name is passed down so these entries are marked as relation files
                // and can be told apart from the main entity's files.
                var relationFiles = GetCustomFieldUrlFiles(serverAddress, tenantId, relation.EntityId, transformationResult.Data.FileTransformationId, relation.RelationName);
                if (relationFiles != null && relationFiles.Any())
                {
                    urlInfoFiles.AddRange(relationFiles);
                }
            }
        }

        // With nothing found, a single placeholder is returned instead of an empty list, so
        // callers always receive at least one entry and must check IsInternal to tell it from a
        // real file.
        if (urlInfoFiles.Count == 0)
        {
            // The placeholder uses the icon for the ".info" extension as its thumbnail.
            var extentionImgPath = _fileStorageFetchWebAppService.GetExtensionIconPath(serverAddress, ".info");
            return new List<CustomFieldUrlFile>()
            {
                new CustomFieldUrlFile()
                {
                    Name = "Please upload!",
                    Url = " ",
                    Category = "No url files found for entityId: " + entityId,
                    IsInternal = false,
                    FileImageThumbUrl = extentionImgPath
                }
            };
        }

        return urlInfoFiles;
    }

    /// <summary>
    /// Turns the stored files of one entity and transformation into link entries, keeping only
    /// original files and dropping every derived version.
    /// </summary>
    private List<CustomFieldUrlFile> GetCustomFieldUrlFiles(string serverAddress, string tenantId, string entityId, string fileTransformationId, string? relationName = null)
    {
        var urlInfoFiles = new List<CustomFieldUrlFile>();

        var imageFiles = _fileStorageFetchWebAppService.GetFilesByEntityId(serverAddress, tenantId, entityId, fileTransformationId);
        foreach (var imageFile in imageFiles)
        {
            if (imageFile.IsOriginal)
            {
                string fileUrl = string.Empty;
                // Locally stored files are given a public URL built from their storage path, while
                // other storage types already carry a usable get URL.
                if (imageFile.FileStorageType == FileStorageType.Local)
                {
                    fileUrl = _fileStorageFetchWebAppService.GetPublicUrl(imageFile.FileUrl);
                }
                else
                {
                    fileUrl = imageFile.FileGetUrl;
                }

                // Every dot is removed and the rest upper-cased, so ".pdf" becomes "PDF" and
                // ".tar.gz" becomes "TARGZ"; FileExtension below keeps the lower-case form, "pdf".
                var extention = imageFile.FileExtension.Replace(".", "").ToUpper();

                var urlInfoFile = new CustomFieldUrlFile()
                {
                    Name = imageFile.FileName,
                    Url = fileUrl,
                    Category = imageFile.FileCategoryTypeName + " (" + extention + ")",
                    IsInternal = true,
                    FileImageThumbUrl = imageFile.FileImageThumbUrl,
                    RelationName = relationName,
                    IsRelation = !string.IsNullOrEmpty(relationName),
                    IsImage = imageFile.IsImage,
                    FileExtension = imageFile.FileExtension.Replace(".", ""),
                    InternalInfo = new CustomFieldInternalInfo()
                    {
                        FileArchieveId = imageFile.FileArchieveId,
                        GetUrl = imageFile.FileGetUrl,
                        HtmlTitle = imageFile.HtmlTitle,
                        Width = imageFile.Width,
                        Height = imageFile.Height,
                        FolderUrl = imageFile.FolderUrl,
                        FileCategoryType = imageFile.FileCategoryType,
                        EntityId = imageFile.EntityId
                    }
                };

                urlInfoFiles.Add(urlInfoFile);
            }
        }

        // Sorting by the combined label groups files by category and then by extension within a
        // category, with names ordering files that share a label.
        return urlInfoFiles
            .OrderBy(x => x.Category)
            .ThenBy(x => x.Name)
            .ToList();
    }
}
