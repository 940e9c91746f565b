/*
 * Lists user roles; Unknown comes first, so it is the default value.
 */
namespace DS.Enums
{
    public enum UserRole
    {
        Unknown, Admin, Demo, User
    }
}
