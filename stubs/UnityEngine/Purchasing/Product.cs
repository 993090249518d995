// Stand-in for Unity IAP's Product: a bought product; only a test's own call makes one here.
namespace UnityEngine.Purchasing
{
    public class Product
    {
    }
}
