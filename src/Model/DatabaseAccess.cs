/*
 * Access mode of a setting; ReadWrite is the default, as the zero value.
 */
namespace VelraTro.Model
{
    public enum DatabaseAccess
    {
        ReadWrite,
        ReadOnly
    }
}
