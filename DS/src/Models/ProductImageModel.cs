/*
 * Links one image name to the id of its product.
 */
using DS.Bases;
using System.ComponentModel.DataAnnotations;

namespace DS.Models
{
    public class ProductImageModel: BaseEntity
    {
        [Required]
        public string ImageName { get; set; }

        [Required]
        public int ProductId { get; set; }
    }
}
