/*
 * Backs the admin test room pages with view models and save and delete handlers for sample data.
 * The builder methods combine fixed test definitions for the tenant, file-storage settings and
 * custom-field values into models for a dropzone, a file-attachment component and a custom-field
 * editor. Tenants that fail the test-tenant check get near-empty models. The save and delete
 * handlers write test values to the in-memory store, and write custom field values through the
 * custom field value service or the main storage, reporting problems in a ServerResponse's error
 * list.
 */
using Markdig;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Data.InMemory;
using PelveTix.Base.Core.Data.InMemory.Entities;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Server.Areas.Admin.Controllers;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage.Test;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TestRoom;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Models.FileAttachment;
using PelveTix.Shared.Core.Models.FileTransformation;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Services.CustomFieldFile;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Base.Core.Definitions.TestData;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Auth.Contract.Definitions;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices.TestRoom
{
    public class TestRoomWebAppService
    {
        /// <summary>
        /// Main storage, queried here for allowed tenants, custom fields and custom field values;
        /// DeleteFileAttachment also deletes through it and calls SaveChanges.
        /// </summary>
        private readonly IStorage _storage;
        private IFileStorageWebAppService _fileStorageWebAppService;
        private IFileStorageFetchWebAppService _fileStorageFetchWebAppService;
        private HomePageHelper _homePageHelper;
        private ICustomFieldFileTransformationManager _customFieldFileManager;
        private ICustomFieldValueService _customFieldValueService;
        /// <summary>
        /// In-memory store holding the TestValues records that the file-attachment test page reads,
        /// creates, edits and removes.
        /// </summary>
        private InMemoryStorage _testStorage;
        private IEnvironmentHandler _environmentHandler;

        public TestRoomWebAppService(
            IStorage storage
            , IFileStorageWebAppService fileStorageWebAppService
            , IFileStorageFetchWebAppService fileStorageFetchWebAppService
            , HomePageHelper homePageHelper
            , ICustomFieldFileTransformationManager customFieldFileManager
            , ICustomFieldValueService customFieldValueService
            , InMemoryStorage testStorage,
            IEnvironmentHandler environmentHandler
            )
        {
            _storage = storage;
            _fileStorageWebAppService = fileStorageWebAppService;
            _fileStorageFetchWebAppService = fileStorageFetchWebAppService;
            _homePageHelper = homePageHelper;
            _customFieldFileManager = customFieldFileManager;
            _customFieldValueService = customFieldValueService;
            _testStorage = testStorage;
            _environmentHandler = environmentHandler;
        }

        /// <summary>
        /// Queries the allowed tenants for the test tenant id and returns an empty response when
        /// the query runs without throwing. If it throws, the response instead carries the
        /// exception message.
        /// </summary>
        public ServerResponse TestCompatibilityLevel()
        {
            var serverResponse = new ServerResponse();

            try
            {
                List<string> tenantIds = new List<string>
                {
                    TenantDefinitions.GetTestTenant().TenantId
                };

                // ToList forces the query to run here, inside the try, so any exception it raises
                // is caught below and not at some later enumeration.
                List<AllowedTenant> allowedTenants = _storage.AllowedTenants
                                                        .Where(x => tenantIds.Contains(x.TenantId))
                                                        .ToList();
            }
            catch (Exception ex)
            {
                // A fresh response is built for the error case, so the only error returned is the
                // exception message.
                ServerResponse serverResponseError = new ServerResponse();
                serverResponseError.Errors.Add(ex.Message);
                return serverResponseError;
            }


            return serverResponse;
        }

        /// <summary>
        /// Converts the model's Markdown text to HTML using the shared pipeline below.
        /// </summary>
        public string ProcessMarkdown(MarkdownDataModel model)
        {
            return Markdown.ToHtml(model.Text, _markdownPipeline);
        }

        /// <summary>
        /// Built once and shared by every call. DisableHtml makes Markdig treat raw HTML in the
        /// input as plain text instead of passing it through as markup.
        /// </summary>
        private static readonly MarkdownPipeline _markdownPipeline = new MarkdownPipelineBuilder()
            .DisableHtml()
            .Build();

        /// <summary>
        /// Starts from the file storage service's default dropzone model for the tenant in the
        /// active-tenant cookie, then overrides it with fixed test settings.
        /// </summary>
        public FileStorageDropzoneTestViewModel BuildDropzoneModel(HttpContext httpContext)
        {
            string activeTenantId = httpContext.GetActiveTenantIdCookie();

            FileStorageDropzoneTestViewModel viewModel = _fileStorageWebAppService.BuildDropzoneViewModel<FileStorageDropzoneTestViewModel>(httpContext.Request, activeTenantId);

            viewModel.HeadingInfo = "Attach Files Example";
            viewModel.Description = "This is a Test Example";

            // Entity and transformation fields are filled only when the tenant and environment
            // mode pass the test check; otherwise they keep whatever BuildDropzoneViewModel set.
            if (TestCustomFieldDefinitions.IsValidTest(activeTenantId, _environmentHandler.EnvironmentMode))
            {
                viewModel.EntityId = TestCustomFieldDefinitions.GetTestCategoryEntityId(activeTenantId);
                viewModel.EntityName = TestCustomFieldDefinitions.GetTestCategoryEntityName(activeTenantId);

                // Looks up the file transformation by the fixed name "BaseTestCategoryFiles", and
                // its id and name are copied onto the model.
                var fileTransformationResult = _fileStorageFetchWebAppService.GetFileTransformationByName("BaseTestCategoryFiles");

                viewModel.FileTransformationId = fileTransformationResult.FileTransformationId;
                viewModel.FileTransformationName = fileTransformationResult.Name;

                // Description is HTML. With an entity id of X, it becomes "This is a Test
                // Example<br/>Using EntityId: <strong>X</strong>, ..." followed by a second line
                // for the transformation.
                viewModel.Description += "<br/>" + $"Using EntityId: <strong>{viewModel.EntityId}</strong>, EntityName: <strong>{viewModel.EntityName}</strong>";
                viewModel.Description += "<br/>" + $"Using FileTransformationId: <strong>{viewModel.FileTransformationId}</strong>, FileTransformationName: <strong>{viewModel.FileTransformationName}</strong>";
            }

            viewModel.PreviewEnabled = true;
            // At most two files, and only extensions in the Image category are accepted.
            viewModel.DropzoneSettings.MaxFiles = 2;
            viewModel.DropzoneSettings.AcceptedFileTypes = _fileStorageWebAppService.GetValidExtensions(new List<FileCategoryType>
            {
                FileCategoryType.Image,
            });
            viewModel.FileStorageType = Auth.Client.Types.FileStorage.FileStorageType.Local;
            viewModel.ReturnBtnUrl = "/Admin/TestRoom";
            // Reference values embed the current user. For a user id of 42 this gives
            // "ReferenceId: Example 42", and ExtraRelativePath below is just "42".
            viewModel.ReferenceId = "ReferenceId: Example " + httpContext.User.UserId();
            viewModel.ReferenceName = "ReferenceName: Example " + httpContext.User.Username();
            viewModel.Test1 = "test1";
            viewModel.Test2 = "test2";
            viewModel.ExtraRelativePath = httpContext.User.UserId();

            // Called after every property above has been assigned, so the refresh sees the final
            // test settings.
            _fileStorageWebAppService.RefreshDropzoneViewModel(viewModel);

            return viewModel;
        }

        /// <summary>
        /// Builds the file-attachment test model for the tenant's configured test value entity,
        /// combining custom fields with values, file-panel settings and any in-memory test value
        /// record.
        /// </summary>
        public FileAttachmentComponentTestRoomViewModel BuildFileAttachmentComponentModel(string tenantId)
        {
            var customFieldEntityId = SharedAppConfigDefinition.CustomFieldEntityTestValueDefinition.CustomFieldEntityDefinitionId;
            string? testValueEntityId = TestCustomFieldDefinitions.GetTestValueEntityId(tenantId);
            string? testValueEntityName = TestCustomFieldDefinitions.GetTestValueEntityName(tenantId);

            // Tenants failing the test check get only the entity ids, and none of the lookups
            // below run. EntityId may then be null.
            if (!TestCustomFieldDefinitions.IsValidTestTenant(tenantId))
            {
                return new FileAttachmentComponentTestRoomViewModel
                {
                    EntityId = testValueEntityId,
                    CustomFieldEntityId = customFieldEntityId
                };
            }

            // The transformation is looked up by the custom field entity type. The model below
            // dereferences Data with the null-forgiving operator, so a result without Data would
            // throw, and nothing in this method catches it.
            var fileTransformationResult = _customFieldFileManager.GetCustomFieldFileTransformationByEntity(customFieldEntityId);

            string acceptedFileTypes = _fileStorageWebAppService.GetAllValidExtensions();

            var customFieldWithValues = _customFieldValueService.GetCustomFieldsWithValues(testValueEntityId, customFieldEntityId, tenantId);

            var customFieldAdditionalInfo = new CustomFieldAdditionalInfo();
            // Links the test value to the tenant's test category entity under the relation name
            // "Parent".
            customFieldAdditionalInfo.Relations.Add(new CustomFieldRelationModel
            {
                RelationName = "Parent",
                EntityId = TestCustomFieldDefinitions.GetTestCategoryEntityId(tenantId),
                CustomFieldEntityId = SharedAppConfigDefinition.CustomFieldEntityTestCategoryDefinition.CustomFieldEntityDefinitionId
            });

            var model = new FileAttachmentComponentTestRoomViewModel
            {
                EntityId = testValueEntityId,
                CustomFieldEntityId = customFieldEntityId,
                FileActionPanelOptionalSettings = new FileActionPanelOptionalSettings
                {
                    ShowPropertiesInfo = true,
                    EntityId = testValueEntityId,
                    EntityName = testValueEntityName,
                    FileTransformationId = fileTransformationResult.Data!.FileTransformationId,
                    FileTransformationName = fileTransformationResult.Data.FileTransformationName,
                    AcceptedFileTypes = acceptedFileTypes,
                    DisplayTooltipSettings = new DisplayTooltipSettings
                    {
                        HtmlTitleDefinitions = new List<string>
                        {
                            "Created", "Num of dependencies"
                        }
                    }
                },
                CustomFieldWithValues = customFieldWithValues,
                AdditionalInfo = customFieldAdditionalInfo
            };

            // If no in-memory record exists yet, for example before the first save or after a
            // delete, the model falls back to the configured id and name. A later
            // AddOrEditFileAttachment with that id then creates the record.
            var testValue = _testStorage.TestValues.FirstOrDefault(x => x.TestValueId == testValueEntityId);
            if (testValue != null)
            {
                model.TestValueId = testValue.TestValueId;
                model.Name = testValue.Name;
                model.ShortName = testValue.ShortName;
                model.Description = testValue.Description;
            }
            else
            {
                model.TestValueId = testValueEntityId;
                model.Name = testValueEntityName;
            }

            model.DisplayTooltipSettings = new DisplayTooltipSettings
            {
                HtmlTitleDefinitions = new List<string>
                {
                    "Image size", "Size in Mbytes", "Num of dependencies"
                }
            };

            return model;
        }

        /// <summary>
        /// Saves the test value in the in-memory store and its custom field values. It returns a
        /// response whose Errors list is empty on success.
        /// </summary>
        public ServerResponse AddOrEditFileAttachment(FileAttachmentComponentTestRoomViewModel data, string tenantId)
        {
            var serverResponse = new ServerResponse();
            if (data == null)
            {
                serverResponse.Errors.Add("No data!");
                return serverResponse;
            }

            // A missing TestValueId returns early with the list of valid test tenants, since only
            // those tenants have a configured test value id.
            if (data != null && (string.IsNullOrEmpty(data.TestValueId)))
            {
                serverResponse.Errors.Add("TestValueId is missing!");
                serverResponse.Errors.Add("Following tenant ids are available for this function: ");

                foreach (string validTestTenant in TestCustomFieldDefinitions.ValidTestTenants)
                {
                    serverResponse.Errors.Add($"Valid tenant id: {validTestTenant}");
                }
                return serverResponse;
            }

            try
            {
                // Updates an existing record in place by matching TestValueId; otherwise it adds a
                // new one for the tenant with both timestamps set to now.
                var testValue = _testStorage.TestValues.FirstOrDefault(x => x.TestValueId == data.TestValueId);

                if (testValue != null)
                {
                    testValue.Name = data.Name;
                    testValue.ShortName = data.ShortName;
                    testValue.Description = data.Description;
                    testValue.ModifiedUtc = DateTime.UtcNow;
                } else
                {
                    _testStorage.TestValues.Add(new InMemoryTestValue(tenantId)
                    {
                        TestValueId = data.TestValueId,
                        Name = data.Name,
                        ShortName = data.ShortName,
                        Description = data.Description,
                        CreatedUtc = DateTime.UtcNow,
                        ModifiedUtc = DateTime.UtcNow
                    });
                }


                // Save custom field values
                if (!_storage.CustomFieldValues.Any(x => x.EntityId == data.TestValueId))
                {
                    // Chooses add or update by whether any stored custom field value has this
                    // entity id. The check does not filter by tenant.
                    _customFieldValueService.AddValuesForEntity(_customFieldValueService.ConvertToSaveList(data.CustomFieldWithValues),
                        data.TestValueId,
                        tenantId);
                } else
                {
                    _customFieldValueService.UpdateValuesForEntity(_customFieldValueService.ConvertToSaveList(data.CustomFieldWithValues),
                        PelveTix.Shared.Core.Types.CrudMode.Edit,
                        data.TestValueId,
                        tenantId);
                }

            } catch (Exception ex)
            {
                // Exceptions from either store are reported as two errors, a generic line plus the
                // exception message, instead of being thrown.
                serverResponse.Errors.Add($"An unexpected error occured on the server");
                serverResponse.Errors.Add(ex.Message);
            }

            return serverResponse;
        }

        /// <summary>
        /// Removes the in-memory test value with this id, if any, then deletes that entity's custom
        /// field values for the given tenant.
        /// </summary>
        public ServerResponse DeleteFileAttachment(string id, string tenantId)
        {
            var serverResponse = new ServerResponse();

            try
            {
                var testValue = _testStorage.TestValues.FirstOrDefault(x => x.TestValueId == id);
                if (testValue != null)
                {
                    _testStorage.TestValues.Remove(testValue);
                }

                // Delete custom value model
                if (_storage.CustomFieldValues.Any(x => x.EntityId == id))
                {
                    // The existence check above matches any tenant, but only this tenant's rows
                    // are deleted. If every match belongs to other tenants, the list is empty and
                    // SaveChanges runs with nothing queued.
                    var customFieldValues = _storage.CustomFieldValues.Where(x => x.EntityId == id && x.TenantId == tenantId)
                        .ToList();

                    foreach (var customFieldValue in customFieldValues)
                    {
                        _storage.Delete(customFieldValue);
                    }

                    // A single SaveChanges commits all queued deletes together after the loop.
                    _storage.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                serverResponse.Errors.Add($"An unexpected error occured on the server");
                serverResponse.Errors.Add(ex.Message);
            }

            return serverResponse;
        }

        /// <summary>
        /// Builds the custom-field editor model for the tenant's test custom-field entity. Tenants
        /// failing the test check get an empty model.
        /// </summary>
        public CustomFieldViewModel BuildCustomFieldViewModel(string tenantId)
        {
            if (!TestCustomFieldDefinitions.IsValidTestTenant(tenantId))
            {
                return new CustomFieldViewModel();
            }

            var customFieldEntityId = SharedAppConfigDefinition.CustomFieldEntityTestCustomFieldDefinition.CustomFieldEntityDefinitionId;
            string? customFieldId = TestCustomFieldDefinitions.GetTestCustomFieldEntityId(tenantId);

            var customFieldWithValues = _customFieldValueService.GetCustomFieldsWithValues(
                customFieldId, customFieldEntityId, tenantId);

            var fileTransformationResult = _customFieldFileManager.GetCustomFieldFileTransformationByEntity(customFieldEntityId);

            string acceptedFileTypes = _fileStorageWebAppService.GetAllValidExtensions();

            var customFieldAdditionalInfo = new CustomFieldAdditionalInfo();
            // Links this entity to the tenant's test value entity under the relation name "Parent
            // to Test Value".
            customFieldAdditionalInfo.Relations.Add(new CustomFieldRelationModel
            {
                RelationName = "Parent to Test Value",
                EntityId = TestCustomFieldDefinitions.GetTestValueEntityId(tenantId),               
                CustomFieldEntityId = SharedAppConfigDefinition.CustomFieldEntityTestValueDefinition.CustomFieldEntityDefinitionId
            });

            return new CustomFieldViewModel
            {
                EntityId = customFieldId,
                CustomFieldEntityId = customFieldEntityId,
                CustomFieldWithValues = customFieldWithValues,
                FileActionPanelOptionalSettings = new FileActionPanelOptionalSettings
                {
                    ShowPropertiesInfo = true,
                    EntityId = TestCustomFieldDefinitions.GetTestCustomFieldEntityId(tenantId),
                    EntityName = TestCustomFieldDefinitions.GetTestCustomFieldEntityName(tenantId),
                    FileTransformationId = fileTransformationResult.Data!.FileTransformationId,
                    FileTransformationName = fileTransformationResult.Data.FileTransformationName,
                    AcceptedFileTypes = acceptedFileTypes
                },
                AdditionalInfo = customFieldAdditionalInfo
            };
        }

        /// <summary>
        /// Adds or updates the custom field values for the entity in customFieldData. Unlike
        /// AddOrEditFileAttachment, it has no try/catch, so exceptions from storage or the service
        /// reach the caller.
        /// </summary>
        public ServerResponse SaveCustomFields(string tenantId, CustomFieldViewModel customFieldData)
        {
            var serverResponse = new ServerResponse();
            if (customFieldData == null)
            {
                serverResponse.Errors.Add("No data!");
                return serverResponse;
            }

            // An empty EntityId returns early with the list of valid test tenants.
            if (customFieldData != null && (string.IsNullOrEmpty(customFieldData.EntityId)))
            {
                serverResponse.Errors.Add("TestValueId is missing!");
                serverResponse.Errors.Add("Following tenant ids are available for this function: ");

                foreach (string validTestTenant in TestCustomFieldDefinitions.ValidTestTenants)
                {
                    serverResponse.Errors.Add($"Valid tenant id: {validTestTenant}");
                }
                return serverResponse;
            }

            // Save custom field values
            if (!_storage.CustomFieldValues.Any(x => x.EntityId == customFieldData.EntityId))
            {
                _customFieldValueService.AddValuesForEntity(_customFieldValueService.ConvertToSaveList(customFieldData.CustomFieldWithValues),
                    customFieldData.EntityId,
                    tenantId);
            }
            else
            {
                _customFieldValueService.UpdateValuesForEntity(_customFieldValueService.ConvertToSaveList(customFieldData.CustomFieldWithValues),
                    PelveTix.Shared.Core.Types.CrudMode.Edit,
                    customFieldData.EntityId,
                    tenantId);
            }

            return serverResponse;
        }

        /// <summary>
        /// Lists the tenant's custom fields that have no DeletedUtc set, sorted by DataType and
        /// then FieldType. A tenant with none yields an empty list.
        /// </summary>
        public CustomFieldDynamicListViewModel BuildCustomFieldDynamicListViewModel(string tenantId)
        {
            var list = _storage.CustomFields
                .Where(x => x.TenantId == tenantId && x.DeletedUtc == null)
                .Select(x => new CustomFieldDynamicListItem
                {
                    CustomFieldId = x.CustomFieldId,
                    DataType = x.DataType,
                    FieldType = x.FieldType,
                    CustomFieldEntityId = x.CustomFieldEntityId
                })
                .OrderBy(x => x.DataType).ThenBy(x => x.FieldType)
                .ToList();

        var model = new CustomFieldDynamicListViewModel()
            {
                CustomFieldDynamicList = list
            };

            return model;
        }

        /// <summary>
        /// Passes straight through to the custom field value service for one entity in the active
        /// tenant.
        /// </summary>
        public async Task<IEnumerable<PelveTix.Shared.Core.Models.CustomField.CustomFieldValueEntityModel>> GetCustomFieldValuesByEntityIdAsync(string entityId, string activeTenantId)
        {
            var customFieldValues = await _customFieldValueService.GetCustomFieldValuesAsync(entityId: entityId, tenantId: activeTenantId);
            return customFieldValues;
        }

        /// <summary>
        /// Passes straight through to the service, returning the tenant's custom fields for this
        /// entity type along with their string values.
        /// </summary>
        public async Task<List<CustomFieldWithStringValueModel>> GetCustomFieldsWithStringValuesAsync(string customFieldEntityId, string tenantId)
        {
            return await _customFieldValueService.GetCustomFieldsWithStringValuesAsync(customFieldEntityId, tenantId);
        }
    }
}
