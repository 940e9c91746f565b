/*
 * Adds attaching an image name to a product, and removing an image by id.
 */
using DS.Models;

namespace DS.Interfaces
{
    public interface IProductRepository: IProduct
    {
        ProductImageModel AddImage(int productId, string imageName);
        ProductImageModel RemoveImage(int Id);
    }
}
