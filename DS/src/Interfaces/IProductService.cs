/*
 * Adds product image operations; adding takes a System.Drawing Image along with its name.
 */
using DS.Models;
using System.Drawing;

namespace DS.Interfaces
{
    public interface IProductService : IProduct
    {
        ProductImageModel AddImage(int productId, string imageName, Image img);
        ProductImageModel RemoveImage(int Id);
    }
}
