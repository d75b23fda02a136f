/*
 * Custom field property editing for the partial CustomFieldController, using the two services
 * injected by the other part of the class. Rendering goes through the CustomFieldProperties view
 * component. Saving is a two-step pipeline: the dynamic properties service turns the posted DTO
 * into a save model, then the custom field service stores it for the active tenant.
 */
using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using PelveTix.Auth.Contract.Types;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Controllers;

public partial class CustomFieldController
{
    public IActionResult RenderCustomFieldProperties(CustomFieldDataType? dataType, CustomFieldType? fieldType, string? customFieldId = null, string? customFieldEntityId = null)
    {
        // The anonymous object's property names must match the view component's invoke parameters,
        // since its arguments are bound by name.
        return ViewComponent("CustomFieldProperties", new { dataType = dataType, fieldType = fieldType, customFieldId = customFieldId, customFieldEntityId = customFieldEntityId });
    }

    public IActionResult ShowProperties(CustomFieldDataType? dataType = null, CustomFieldType? fieldType = null, string? customFieldId = null, string? customFieldEntityId = null)
    {
        var viewModel = new Models.ViewModels.CustomField.CustomFieldShowPropertiesViewModel
        {
            DataType = dataType,
            FieldType = fieldType,
            CustomFieldId = customFieldId,
            CustomFieldEntityId = customFieldEntityId
        };
        return View(viewModel);
    }

    [HttpPost]
    public IActionResult SaveCustomFieldProperties([FromBody] CustomFieldPropertiesDto dto)
    {
        AddResult addResult = null;
        try
        {
            addResult = _customFieldDynamicPropertiesWebAppService.CreateSaveModel(dto);
        }
        catch (Exception ex)
        {
            // Only exceptions from building the save model are caught here; a throw from Save
            // further down is not turned into this JSON error.
            return BadRequest(new { success = false, message = "Unexpected error: " + ex.Message });
        }

        if (addResult == null)
        {
            return BadRequest(new { success = false, message = "SaveModel is empty!" });
        }

        if (!addResult.IsValid)
        {
            return BadRequest(new { success = false, message = addResult.ErrorMessage });
        }

        var tenantId = HttpContext.GetActiveTenantIdCookie();
        var saveResponse = _customFieldWebAppService.Save(addResult.SaveModel, tenantId);

        if (saveResponse == null)
        {
            return BadRequest(new { success = false, message = "SaveResponse is empty!" });
        }

        if (!saveResponse.IsValid)
        {
            // Errors are joined into one message, e.g. ["Name required", "Type invalid"] becomes
            // "Name required, Type invalid".
            var errMessages = string.Join(", ", saveResponse.Errors);
            return BadRequest(new { success = false, message = errMessages });
        }

        // Every branch answers with the same shape, success plus message, and only the success
        // case adds data.
        return Ok(new { success = true, data = saveResponse.Data, message = "Saved" });
    }
}
