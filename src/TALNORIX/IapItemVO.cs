using System.Globalization;

namespace TALNORIX
{
    /// <summary>
    /// One IAP item of a channel's item file.
    /// </summary>
    public class IapItemVO
    {
        public string m_id;
        public string m_smsId;
        public float m_price;
        public string m_currency;
        public string m_displayPrice;

        public void RefreshDesplayPrice()
        {
            m_displayPrice = m_currency + " " + m_price.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
