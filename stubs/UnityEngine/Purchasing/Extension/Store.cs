// Stand-in for the app store behind Unity IAP: there is no store or payment here, so every
// purchase fails unpaid and nothing is granted.
namespace UnityEngine.Purchasing.Extension
{
    public static class Store
    {
        public static bool Purchase(string productId)
        {
            Debug.Log("Store: purchase of '" + productId + "' failed: unpaid, nothing granted");
            return false;
        }
    }
}
