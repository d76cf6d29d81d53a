/*
 * Holds an editable amount for one payment type. Each time the amount is set, it raises
 * AmountChanged and PropertyChanged for "Amount", so direct listeners and bound controls both see
 * the change. GetPayment turns the entry into a Payment and rejects an empty amount.
 */
using System;
using System.ComponentModel;

namespace Flex.PriroNex.Mobile
{
    public class PaymentEditor : INotifyPropertyChanged
    {
        private PaymentType _paymenType;
        public PaymentEditor(PaymentType paymenType, bool readOnly)
        {
            _paymenType = paymenType;
            _readOnly = readOnly;
        }

        public PaymentType PaymenType
        {
            get { return _paymenType; }
        }

        public event EventHandler AmountChanged;
        private void OnAmountChanged()
        {
            if (AmountChanged != null)
                AmountChanged(this, EventArgs.Empty);
            OnPropertyChanged("Amount");
        }

        private decimal? _amount;
        public decimal? Amount
        {
            get { return _amount; }
            // Both events fire on every assignment, even when the value is unchanged or null.
            set { _amount = value;
            OnAmountChanged();
            }
        }

        private bool _readOnly;
        /// <summary>
        /// The flag is only reported here; this class does not stop Amount from being set when it
        /// is true.
        /// </summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
        }

        public Payment GetPayment()
        {
            if (Amount == null)
                throw new ValidationException("Nu ati completat valoarea pentru plata cu " + PaymenType.Description);
            return new Payment(PaymenType, Amount.Value);
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
