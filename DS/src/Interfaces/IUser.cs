/*
 * Adds looking up a user by email, or by email and password together.
 */
using DS.Models;

namespace DS.Interfaces
{
    public interface IUser : IBaseMidel<UserModel>
    {
        UserModel GetUserByEmail(string email);
        UserModel GetUserByEmailAndPassword(string email, string password);
    }



}
