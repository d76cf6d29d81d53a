/*
 * Supplies a money format with thousands separators and two decimals, reachable only through the
 * interface.
 */
namespace Flex.PriroNex.Mobile
{
    public class InternalServices : IFormatProviderService
    {
        #region IFormatProviderService Members

        string IFormatProviderService.GetDefaultMoneyFormat()
        {
            return "#,##0.00";
        }

        #endregion
    }
}
