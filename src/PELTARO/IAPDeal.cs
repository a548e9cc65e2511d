/*
 * Plain data pair of a transaction ID and a pay item, both public string fields.
 */
namespace PELTARO
{
    public class IAPDeal
    {
        public string TransactionID;
        public string PayItem;
    }
}
