/*
 * Empty class whose Execute method does nothing and declares no imports.
 */
namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Settings;

public class _Imports{protected void Execute(){
  }
}
