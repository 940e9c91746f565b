/*
 * Declares generic update, delete, fetch by id and paged listing; pages default to 1 and 15.
 */
using System.Collections.Generic;

namespace DS.Interfaces
{
    public interface IBaseMidel<T>
    {

        T Update(T item);
        bool Delete(int itemId);

        T GetItemById(int id);

        List<T> GetList(int pageIndex = 1, int pageSize = 15);
    }
}
