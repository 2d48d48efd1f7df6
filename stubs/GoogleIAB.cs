// Stand-in for Prime31's Google in-app billing plug-in: no store is reached, so every purchase ends unpaid.
using UnityEngine;

namespace Prime31 {

	public class GoogleIAB {

		public static void purchaseProduct(string sku) {
			Debug.Log("Purchase of " + sku + " not completed: no store here, nothing granted");
		}
	}
}
