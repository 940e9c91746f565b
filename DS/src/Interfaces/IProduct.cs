/*
 * Adds listing one category's products, paged like the generic list.
 */
using System.Collections.Generic;
using DS.Models;

namespace DS.Interfaces
{
    public interface IProduct : IBaseMidel<ProductModel>
    {

        List<ProductModel> GetListByCategory(int catId, int pageIndex = 1, int pageSize = 15);
    }
}
