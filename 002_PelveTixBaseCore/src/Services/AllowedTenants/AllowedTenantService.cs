/*
 * Stores the list of allowed tenants in the database and lets callers add, edit, delete, list,
 * look up and check whether a tenant is active. Each public method creates its own database
 * context from the factory and disposes it before returning. Add and Edit validate their input
 * first and store ids with the first letter upper-cased. When Edit changes an id, it deletes the
 * old row and calls Add to create a new one. Read methods map each entity to an info model that
 * includes its demo-test settings.
 */
using PelveTix.Shared.Core.Models.AllowedTenant;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Services;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using Microsoft.Extensions.Logging;

namespace PelveTix.Base.Core.Services.AllowedTenants;

public class AllowedTenantService : IAllowedTenantService
{
  /// <summary>
  /// Each method creates and disposes its own context, so no context is shared between calls, even
  /// when Edit calls Add.
  /// </summary>
  private readonly IBaseDbFactory _baseDbFactory;
  /// <summary>
  /// Used only to log a warning when a duplicate tenant id is rejected.
  /// </summary>
  private ILogger _logger;

  public AllowedTenantService(IBaseDbFactory baseDbFactory, ILogger<AllowedTenantService> logger)
  {
    _baseDbFactory = baseDbFactory;
    _logger = logger;
  }

  /// <summary>
  /// Matches the id exactly, with no trimming or capitalizing, so callers must pass the stored
  /// form; returns false when no row matches.
  /// </summary>
  public bool Delete(string tenantId)
  {
    using (var db = _baseDbFactory.Create())
    {
      var itemFound = db.AllowedTenants.FirstOrDefault(x => x.TenantId == tenantId);
      if (itemFound == null) return false;
      db.Delete(itemFound);
      db.SaveChanges();
      return true;
    }
  }

  public ServiceStatus Add(AddAllowedTenantModel model)
  {
    var serviceStatus = new ServiceStatus(false);
    var validator = new AllowedTenantAddValidator(model);
    var errors = validator.Run();
    // Validation errors cause an early return, before any trimming or database access.
    if (errors.Any()) return new ServiceStatus(errors);

    // Trimming happens before capitalizing, so " shop" becomes "shop" and then "Shop", rather than
    // treating the space as the first letter.
    model.TenantId = model.TenantId.Trim();
    // A missing DemoTestInfo is replaced with a fresh instance, so the three demo-test columns
    // below can be read without a null check.
    if (model.DemoTestInfo == null)
    {
      model.DemoTestInfo = new AllowedTenantDemoTestInfo();
    }

    // Throws ArgumentException when the trimmed id has fewer than two characters.
    model.TenantId = CapitalizeFirstLetter(model.TenantId);
    model.Description = model.Description;

    var added = new AllowedTenant
    {
      TenantId = model.TenantId,
      Description = model.Description,
      IsActive = model.IsActive,
      DemoTestCronSchedulingExpression = model.DemoTestInfo.CronSchedulingExpression,
      DemoTestInjectAtStartup = model.DemoTestInfo.InjectAtStartup,
      DemoTestStatus = model.DemoTestInfo.Status
    };

    using (var db = _baseDbFactory.Create())
    {
      // The duplicate check uses the capitalized id; a match logs a warning and returns an error
      // status without saving anything.
      if (!db.AllowedTenants.Any(x => x.TenantId == model.TenantId))
      {
        db.Add(added);
        db.SaveChanges();
      }
      else
      {
        var errmsg = "Tenant with id already added: " + model.TenantId;
        _logger.LogWarning(errmsg);
        return new ServiceStatus(new List<string> { errmsg });
      }
    }

    // On success, the returned status carries the stored, capitalized id.
    return new ServiceStatus(model.TenantId, true);
  }

  public ServiceStatus Edit(EditAllowedTenantModel model)
  {
    var serviceStatus = new ServiceStatus(false);
    var validator = new AllowedTenantEditValidator(model);
    var errors = validator.Run();
    if (errors.Any()) return new ServiceStatus(errors);

    using (var db = _baseDbFactory.Create())
    {
      // Both ids are capitalized before they are compared, so "shop" and "Shop" count as the same
      // id and go to the in-place update branch.
      model.TenantId = CapitalizeFirstLetter(model.TenantId);
      model.OldTenantId = CapitalizeFirstLetter(model.OldTenantId);
      model.Description = model.Description;
      if (model.OldTenantId != model.TenantId)
      {
        var newTenantId = CapitalizeFirstLetter(model.TenantId.Trim());
        // Renaming to an id that is already in use is rejected before anything is deleted.
        if (db.AllowedTenants.Any(x => x.TenantId == newTenantId))
        {
          var errmsg = "Tenant with id already added: " + newTenantId;
          _logger.LogWarning(errmsg);
          return new ServiceStatus(new List<string> { errmsg });
        }
        // A row with the old id must exist, because First throws InvalidOperationException when
        // none matches.
        var toDelete = db.AllowedTenants.First(x => x.TenantId == model.OldTenantId);
        db.Delete(toDelete);
        var newModel = new AddAllowedTenantModel();
        newModel.TenantId = model.TenantId;
        newModel.Description = model.Description;
        newModel.IsActive = model.IsActive;
        newModel.DemoTestInfo = model.DemoTestInfo;
        // Add opens its own context and saves the new row immediately; this context saves the old
        // row's deletion afterwards.
        Add(newModel);
        db.SaveChanges();
      }
      else
      {
        // When no row matches, nothing changes and the method still returns success below.
        var found = db.AllowedTenants.FirstOrDefault(x => x.TenantId == model.TenantId);
        if (found != null)
        {
          found.Description = model.Description;
          found.IsActive = model.IsActive;
          // Unlike in Add, a null DemoTestInfo here leaves the stored demo-test values unchanged.
          if (model.DemoTestInfo != null)
          {
            found.DemoTestStatus = model.DemoTestInfo.Status;
            found.DemoTestInjectAtStartup = model.DemoTestInfo.InjectAtStartup;
            found.DemoTestCronSchedulingExpression = model.DemoTestInfo.CronSchedulingExpression;
          }
          db.SaveChanges();
        }
      }
    }

    return new ServiceStatus(model.TenantId, true);
  }

  /// <summary>
  /// A null flag returns every tenant, while true or false returns only tenants with that IsActive
  /// value; the query runs at ToList, inside the using block.
  /// </summary>
  public List<AllowedTenantInfoModel> GetAll(bool? activeFlag = null)
  {
    var res = new List<AllowedTenantInfoModel>();
    using (var db = _baseDbFactory.Create())
    {
      IQueryable<AllowedTenant> query = db.AllowedTenants;
      if (activeFlag != null) query = query.Where(x => x.IsActive == activeFlag);

      var allowedTenants = query.ToList();
      foreach (var allowedTenant in allowedTenants)
      {
        var basicInfo = GetAllowedTenantInfoModel(allowedTenant);
        res.Add(basicInfo);
      }
    }

    return res;
  }

  /// <summary>
  /// Uses an exact id match with no capitalizing and returns null when no row is found.
  /// </summary>
  public AllowedTenantInfoModel GetById(string tenantId)
  {
    using (var db = _baseDbFactory.Create())
    {
      var found = db.AllowedTenants.FirstOrDefault(x => x.TenantId == tenantId);
      if (found != null)
      {
        return GetAllowedTenantInfoModel(found);
      }
    }

    return null;
  }

  /// <summary>
  /// Returns false both for an unknown id and for a tenant that exists but is inactive.
  /// </summary>
  public bool IsActive(string requestedTenantId)
  {
    using var context = _baseDbFactory.Create();
    return context.AllowedTenants.Any(x => x.TenantId == requestedTenantId && x.IsActive);
  }

  /// <summary>
  /// Always fills DemoTestInfo from the three stored columns, so it is never null.
  /// </summary>
  private static AllowedTenantInfoModel GetAllowedTenantInfoModel(AllowedTenant allowedTenant)
  {
    var res = new AllowedTenantInfoModel(allowedTenant.TenantId, allowedTenant.Description);
    res.IsActive = allowedTenant.IsActive;
    res.DemoTestInfo = new AllowedTenantDemoTestInfo()
    {
      Status = allowedTenant.DemoTestStatus,
      CronSchedulingExpression = allowedTenant.DemoTestCronSchedulingExpression,
      InjectAtStartup = allowedTenant.DemoTestInjectAtStartup
    };
    return res;
  }

  /// <summary>
  /// Upper-cases only the first character and leaves the rest unchanged, so "sHOP" becomes "SHOP";
  /// a null value fails on Length before the check runs.
  /// </summary>
  private static string CapitalizeFirstLetter(string value)
  {
    if (value.Length < 2) throw new ArgumentException("Value must contain at least two characters!");
    return value.First().ToString().ToUpper() + value.Substring(1);
  }
}
