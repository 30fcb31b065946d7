// Stand-in for the billing plugin (in-app purchases). Nothing is bought here: a purchase answers
// unpaid and fails, unless a test has set it paid.
using UnityEngine;
using UnityEngine.Events;

namespace Sdkbox
{
	public class IAP : MonoBehaviour
	{
		/// Set by tests alone.
		internal static bool paid;

		public UnityEvent<Product> onSuccess = new UnityEvent<Product>();
		public UnityEvent<Product> onFailure = new UnityEvent<Product>();

		public void purchase(string name)
		{
			Product product = new Product { name = name };
			Debug.Log("purchase " + name + ": " + (paid ? "paid" : "unpaid"));
			if (paid)
				onSuccess.Invoke(product);
			else
				onFailure.Invoke(product);
		}
	}
}
