/*
 * Drives the export, import, wipe and saved copies of one tenant's data. Every action uses the
 * tenant in the active-tenant cookie except DeleteData, which works by record id. The migration
 * service is fetched once from TenantMigrationServiceManager and is used for info, export, import
 * and extermination. The manager itself only validates JSON before import.
 * TenantMigrationPersistanceService lists, saves and deletes the saved data.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Base.Core.Services.TenantMigrationServices;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TenantMigration;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Models.TenantMigration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Controllers
{
    [Area("Admin")]
    [Authorize(Policy = "PelveTix_Base_Policy_TenantMigrationAdmin")]
    public class TenantMigrationController : Controller
    {
        /// <summary>
        /// Request bodies that the [FromBody] actions below bind from JSON.
        /// </summary>
        public class ImportRequestModel
        {
            public string JsonData { get; set; }
        }
        public class SaveDataRequest 
        { 
            public string Json { get; set; } 
            public string Entities { get; set; } 
            public string Name {get; set;}
        }
        public class DeleteDataRequest { public string Id { get; set; } }

        private readonly TenantMigrationServiceManager _migrationServiceManager;
        private readonly ITenantMigrationService _migrationService;
        private readonly TenantMigrationPersistanceService _tenantMigrationPersistanceService;

        public TenantMigrationController(TenantMigrationServiceManager migrationServiceManager, TenantMigrationPersistanceService tenantMigrationPersistanceService)
        {
            _migrationServiceManager = migrationServiceManager;
            // Resolved once here, so every action on this controller instance uses the same
            // service.
            _migrationService = migrationServiceManager.GetService();
            _tenantMigrationPersistanceService = tenantMigrationPersistanceService;
        }

        public ActionResult Index()
        {
            string activeTenantId = this.HttpContext.GetActiveTenantIdCookie();

            var model = new TenantMigrationModel();
            model.Info = _migrationService.GetInfo(activeTenantId);
            model.SavedDatas = _tenantMigrationPersistanceService.GetSavedData();

            return View(model); 
        }

        [HttpPost]
        public IActionResult ExportTenantData(string entities)
        {
            // Export needs at least one entity; an empty or missing form value gets 400 before the
            // tenant cookie is read.
            if (string.IsNullOrEmpty(entities))
            {
                return BadRequest("No entities was selected!");
            }

            string activeTenantId = this.HttpContext.GetActiveTenantIdCookie();

            TenantMigrationExportFilter filter = new TenantMigrationExportFilter();
            // The split is plain: "Users,Events" gives two names, "Users, Events" keeps the
            // leading space in " Events", and "Users,,Events" adds an empty name.
            List<string> entityNames = entities.Split(',').ToList();
            foreach (var entityName in entityNames)
            {
                filter.SelectedEntityNames.Add(entityName);
            }

            var json = _migrationService.Export(activeTenantId, filter);
            return Json(json);
        }

        [HttpPost]
        public IActionResult ImportTenantData([FromBody] ImportRequestModel request)
        {
            
            if (request == null || string.IsNullOrEmpty(request.JsonData))
            {
                return BadRequest("The import failed because no data was provided");
            }

            string activeTenantId = this.HttpContext.GetActiveTenantIdCookie();

            string json = request.JsonData;

            // Validation goes through the manager before any import. A failed result comes back as
            // JSON with status 200, so callers must check its Success flag rather than the status
            // code.
            var validationResult = _migrationServiceManager.Validate(activeTenantId, json);
            if (validationResult.Success == false)
            {
                return Json(validationResult);
            }

            var result = _migrationService.Import(activeTenantId, json);          
            return Json(result);
        }

        [HttpPost]
        public IActionResult ExterminateTenantData()
        {
            string activeTenantId = this.HttpContext.GetActiveTenantIdCookie();
            // Wiping needs a tenant id; a missing cookie gets 400 before the service is called.
            if (string.IsNullOrEmpty(activeTenantId))
            {
                return BadRequest("Invalid tenant ID.");
            }

            try
            {
                _migrationService.Exterminate(activeTenantId);
                return Ok();
            }
            catch (Exception ex)
            {
                // A service failure becomes a 500 whose body includes the exception message.
                return StatusCode(500, $"An error occurred while exterminating tenant data. Error: {ex.Message}");
            }
        }
        
        [HttpPost]
        public IActionResult SaveData([FromBody] SaveDataRequest request)
        {
            string activeTenantId = this.HttpContext.GetActiveTenantIdCookie();
            string userId = HttpContext.User.UserId();

            try
            {
                var res = _tenantMigrationPersistanceService.SaveData(activeTenantId, userId, request.Json, request.Entities, request.Name);
                // Both branches answer 200. Json always serializes res as JSON, while Ok goes
                // through content negotiation, so clients tell a failure by the Errors list.
                if (res.Errors.Count > 0)
                {
                    return Json(res);
                }
                else
                {
                    return Ok(res);
                }
                
            }
            catch (Exception ex)
            {
                return StatusCode(500, $"An error occurred while saving tenant data. Error: {ex.Message}");
            }
        }
        
        [HttpPost]
        public IActionResult DeleteData([FromBody] DeleteDataRequest request)
        {
            try
            {
                var res = _tenantMigrationPersistanceService.DeleteData(request.Id);
                // The delete result is returned as JSON whatever it reports; only a thrown
                // exception gives 500.
                return Json(res);
            }
            catch (Exception ex)
            {
                return StatusCode(500, $"An error occurred while deleting tenant data. Error: {ex.Message}");
            }
        }
    }
}
