/*
 * A cart line kept in the session list SiteSettings.Carts: an id, a title and a quantity.
 */
using System.Web;

namespace DS.Models
{
	public class CartModel
	{
		public int Id { get; set; }
		public string Title { get; set; }
		public int Quantity { get; set; }
	}
}
