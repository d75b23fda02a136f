namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Operation applied to a set of values. Edit is another name for Update.
    /// </summary>
    public enum CrudMode
    {
        Add = 0,
        Update = 1,
        Delete = 2,
        AddUpdate = 3,
        AddUpdateDelete = 4,
        Edit = Update,
    }
}
