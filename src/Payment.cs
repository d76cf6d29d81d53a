/*
 * Immutable pairing of a payment type with an amount; both are set at construction and are only
 * readable afterwards.
 */
namespace Flex.PriroNex.Mobile
{
    public class Payment 
    {
        private PaymentType _paymentType;
        private decimal _amount;

        public Payment(PaymentType paymentType, decimal amount)
        {
            _paymentType = paymentType;
            _amount = amount;
        }

        public PaymentType PaymentType
        {
            get { return _paymentType; }
        }

        public decimal Amount
        {
            get { return _amount; }
        }
    }
}
