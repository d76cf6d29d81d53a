/*
 * Read-only sales figures for one waiter shift, keyed by a shift day string and a shift number,
 * with the amount taken in cash kept apart from the amount taken by credit card.
 */
namespace Flex.PriroNex.Mobile
{
    public class WaiterSales
    {
        private string _shiftDay;
        private int _shiftNumber;

        private decimal _cash;
        private decimal _creditCard;

        public WaiterSales(string shiftDay, int shiftNumber, decimal cash, decimal creditCard)
        {
            _shiftDay = shiftDay;
            _shiftNumber = shiftNumber;

            _cash = cash;
            _creditCard = creditCard;
        }

        public string ShiftDay
        {
            get
            {
                return _shiftDay;
            }
        }

        public int ShiftNumber
        {
            get
            {
                return _shiftNumber;
            }
        }

        public decimal Cash
        {
            get
            {
                return _cash;
            }
        }

        public decimal CreditCard
        {
            get
            {
                return _creditCard;
            }
        }

        /// <summary>
        /// Computed on every read: cash 150.50 and card 49.50 give 200.00. The addition throws
        /// OverflowException if the sum exceeds decimal.MaxValue.
        /// </summary>
        public decimal Total
        {
            get
            {
                return Cash + CreditCard;
            }
        }
    }
}
