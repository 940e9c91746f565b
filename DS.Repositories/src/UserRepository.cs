/*
 * Stores user accounts in the DSE context and maps them to UserModel objects, with
 * create-or-update, delete, paging, lookup by email, and sign-in by email and password. A password
 * is written only when a user is created, through HashPassword with a fresh salt.
 * GetUserByEmailAndPassword later re-derives a hash using the salt taken from each stored value
 * and compares the strings. Update treats an entity Id of -1 from Getds_UserFromUserModel as a new
 * user.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using DS.DataModel;
using DS.Bases;
using DS.Common;
using DS.Models;
using DS.Interfaces;
using System.Security.Cryptography;

namespace DS.Repositories{
    public class UserRepository:BaseRepository, IUser
      { 

        #region IBaseMidel



        public UserModel Update(UserModel item)
        {
            var q = Getds_UserFromUserModel(item);
            if (q.Id == -1)
            {
                _db.AddTods_User(q);
                _db.SaveChanges();
                item.Id = q.Id;
            }
            else
            {
                
                _db.SaveChanges();
            }
            return item;
        }
        /// <summary>
        /// Returns false when there is not exactly one matching row, and also when deleting or
        /// saving throws, since those exceptions are turned into false.
        /// </summary>
        public bool Delete(int itemId)
        { 
            var itemQuery = from i in _db.ds_User where i.Id == itemId select i;
            List<ds_User> qResult = itemQuery.ToList();
            if (qResult.Count() == 1)
            {
                try
                {
                    _db.ds_User.DeleteObject(qResult[0]);
                    _db.SaveChanges();
                    return true;
                }
                catch
                { 
                    return false;
                }
            }
            else
                return false;
        }

        public UserModel GetItemById(int id)
        {
            var itemQuery = from i in _db.ds_User where i.Id == id select i;
            List<ds_User> qResult = itemQuery.ToList();
            if (qResult.Count() == 1)
                return qResult[0].ConvertToModel();
            else
                return null;
        }

        

        public List<UserModel> GetList(int pageIndex =1, int pageSize=15)
        {
            List<ds_User> users = (
                from q 
                    in _db.ds_User
                orderby q.UserName
                select q).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

            return GetListUserModelFromListDs_User(users);     
        }

        public UserModel GetUserByEmail(string email)
        {
            // Returns null when no user, or more than one user, matches the email under the
            // case-insensitive comparison.
            var itemQuery = from i in _db.ds_User where i.Email.Equals(email,StringComparison.CurrentCultureIgnoreCase) select i;
            List<ds_User> qResult = itemQuery.ToList();
            if (qResult.Count() == 1)
                return qResult[0].ConvertToModel();
            else
                return null;
        }

        public UserModel GetUserByEmailAndPassword(string email,string password)
        {
            var itemQuery = from i in _db.ds_User where i.Email.Equals(email, StringComparison.CurrentCultureIgnoreCase) select i;
            // Candidates matching the email are loaded first, then each is checked in memory. The
            // given password is hashed with the salt from that user's stored value and must
            // reproduce the whole salt:hash string, and exactly one user must match.
            List<ds_User> qResult = itemQuery.ToList().Where(i => i.Password == HashPassword(password, i.Password)).ToList();
            if (qResult.Count() == 1)
            {
                 return qResult[0].ConvertToModel();
          
            }
            else
                return null;
        }

        #endregion

        #region Get Model From DataEntity
        private List<UserModel> GetListUserModelFromListDs_User(List<ds_User> entities)
        {
            List<UserModel> items = new List<UserModel>();
            foreach (ds_User entity in entities)
                items.Add(entity.ConvertToModel());
            return items;
        }



        /// <summary>
        /// For an existing user, every field except the password is copied from the model, and Role
        /// is stored as its int value.
        /// </summary>
        private ds_User Getds_UserFromUserModel(UserModel model)
        {
            ds_User result;
            if (model.Id.HasValue)
            {
                result = _db.ds_User.FirstOrDefault(d => d.Id == model.Id);
                if (result == null) throw new Exception("User:Update");
                result.Id = model.Id.Value;
                result.UserName = model.Name;
                result.Email = model.Email;
                result.DisplayName = model.DisplayName;
                result.IsActived = model.IsActived;
                result.Role= (int)model.Role;
              
            }
            else
            {
                model.Password = model.Password ?? "password";
                 // Id -1 marks the entity as new for Update. Passing null as the stored value
                 // makes HashPassword create a new salt.
                 result = ds_User.Createds_User(-1, model.Name, model.DisplayName, model.Email, HashPassword(model.Password, null), model.IsActived, (int)model.Role); 
            }


          return result;

        }

        /// <summary>
        /// Salted PBKDF2 hash kept as "salt:hash" in Base64; the salt is read from a stored hash, or new when it is null.
        /// </summary>
        private static string HashPassword(string password, string stored)
        {
            // The salt is 16 bytes. When a stored value is given, the salt decoded from its first
            // part replaces this array.
            byte[] salt = new byte[16];
            if (stored == null)
                new RNGCryptoServiceProvider().GetBytes(salt);
            else
                salt = Convert.FromBase64String(stored.Split(':')[0]);
            // 10000 PBKDF2 iterations yield 32 bytes. With a 16-byte salt, the result is 24 Base64
            // characters, a colon and 44 more characters, 69 in all.
            using (var hash = new Rfc2898DeriveBytes(password, salt, 10000))
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(hash.GetBytes(32));
        }
        #endregion
    }
}
