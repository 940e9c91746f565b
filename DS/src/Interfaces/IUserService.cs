/*
 * Adds creating a user from a RegisterModel to the user operations.
 */
using DS.Models;

namespace DS.Interfaces
{
    public interface IUserService : IUser
    {
        UserModel Register(RegisterModel registerModel);
    }



}
