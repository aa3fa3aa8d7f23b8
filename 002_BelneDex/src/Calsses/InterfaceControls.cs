/*
 * Declares the properties an implementing control exposes: SQL source, permission name, label ID,
 * field, Kotelezo, old value, grid visibility and table.
 */
namespace BelneDex.Calsses
{
    public interface InterfaceControls
    {
        string SqlSource {get; set;}
        string PermissionName { get; set; }
        string LabelID { get; set;}
        string Field { get; set;}
        int Kotelezo {get; set;}
        string OldValue {get; set;}
        bool GridVisible {get; set;}
        string Table { get; set; }
    }
}
