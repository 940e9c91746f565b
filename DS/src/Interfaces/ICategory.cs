/*
 * Adds a tree listing to the generic category operations.
 */
using System.Collections.Generic;
using DS.Models;

namespace DS.Interfaces
{
    public interface ICategory : IBaseMidel<CategoryModel>
    {
        List<CategoryModel> GetTree();
    }
}
