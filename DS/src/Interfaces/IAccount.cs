/*
 * Declares signing in from a UserModel and signing out.
 */
using DS.Models;

namespace DS.Interfaces
{
    public interface IAccount
    {
        void SignIn(UserModel userModel);
        void SignOut();
    }
}
