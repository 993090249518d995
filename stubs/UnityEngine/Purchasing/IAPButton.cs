// Stand-in for Unity IAP's IAPButton: a click asks the store for the product. The store here
// answers unpaid, so onPurchaseComplete runs only when a test invokes it.
using UnityEngine.Events;
using UnityEngine.Purchasing.Extension;
using UnityEngine.UI;

namespace UnityEngine.Purchasing
{
    [RequireComponent(typeof(Button))]
    public class IAPButton : MonoBehaviour
    {
        public string productId;

        public UnityEvent<Product> onPurchaseComplete = new UnityEvent<Product>();

        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(PurchaseProduct);
        }

        void PurchaseProduct()
        {
            Store.Purchase(productId);
        }
    }
}
