/*
 * Renders custom-field properties through the shared CustomFieldProperties Default view. Invoke's
 * four optional arguments go unchanged into a parameter object, the injected service's
 * BuildViewModel turns it into a view model, and that view displays it. It differs from the
 * add/update component only in the builder method it calls and the view file it renders.
 */
using Microsoft.AspNetCore.Mvc;
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Areas.Admin.ViewComponents
{
    public class CustomFieldPropertiesViewComponent : ViewComponent
    {
        private CustomFieldDynamicPropertiesWebAppService _customFieldDynamicPropertiesWebAppService;

        public CustomFieldPropertiesViewComponent(CustomFieldDynamicPropertiesWebAppService customFieldDynamicPropertiesWebAppService)
        {
            _customFieldDynamicPropertiesWebAppService = customFieldDynamicPropertiesWebAppService;
        }

        public IViewComponentResult Invoke(
            CustomFieldDataType? dataType = null,
            CustomFieldType? fieldType = null,
            string? customFieldId = null,
            string? customFieldEntityId = null)
        {
            // Any argument that is not supplied stays null in the parameters.
            var parameters = new CustomFieldPropertiesParams()
            {
                DataType = dataType,
                FieldType = fieldType,
                CustomFieldId = customFieldId,
                CustomFieldEntityId = customFieldEntityId,
            };

            var viewModel = _customFieldDynamicPropertiesWebAppService.BuildViewModel(parameters);

            return View("~/Areas/Admin/Views/Shared/Components/CustomFieldProperties/Default.cshtml", viewModel);
        }
    }
}
