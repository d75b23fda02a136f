/*
 * Renders the add/update form for custom-field properties. Invoke's four optional arguments go
 * into one parameter object, the injected service builds the view model from it, and a fixed Razor
 * view renders that model.
 */
using Microsoft.AspNetCore.Mvc;
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Areas.Admin.ViewComponents
{
    public class CustomFieldPropertiesAddUpdateViewComponent : ViewComponent
    {
        private CustomFieldDynamicPropertiesWebAppService _customFieldDynamicPropertiesWebAppService;

        public CustomFieldPropertiesAddUpdateViewComponent(CustomFieldDynamicPropertiesWebAppService customFieldDynamicPropertiesWebAppService)
        {
            _customFieldDynamicPropertiesWebAppService = customFieldDynamicPropertiesWebAppService;
        }

        public IViewComponentResult Invoke(
            CustomFieldDataType? dataType = null,
            CustomFieldType? fieldType = null,
            string? customFieldId = null,
            string? customFieldEntityId = null)
        {
            // Each argument is copied as given, so any argument the caller leaves out stays null
            // here.
            var parameters = new CustomFieldPropertiesParams()
            {
                DataType = dataType,
                FieldType = fieldType,
                CustomFieldId = customFieldId,
                CustomFieldEntityId = customFieldEntityId,
            };

            var viewModel = _customFieldDynamicPropertiesWebAppService.BuildAddUpdateViewModel(parameters);

            // The full path skips the default Components/{name} lookup, which would search a
            // CustomFieldPropertiesAddUpdate folder, and shares the CustomFieldProperties folder
            // with the display component.
            return View("~/Areas/Admin/Views/Shared/Components/CustomFieldProperties/AddUpdate.cshtml", viewModel);
        }
    }
}
