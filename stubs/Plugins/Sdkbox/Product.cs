// Stand-in for the billing plugin: a product.
namespace Sdkbox
{
	public class Product
	{
		public string name;
	}
}
