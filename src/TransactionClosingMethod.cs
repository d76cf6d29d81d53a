/*
 * An immutable pair of an id and a display name. ToString returns the name, so list controls show
 * it directly.
 */
namespace Flex.PriroNex.Mobile
{
    /// <summary>
    /// How a bill note is closed (fiscal receipt, invoice, ...).
    /// </summary>
    public class TransactionClosingMethod
    {
        private int _id;
        private string _denumire;

        public TransactionClosingMethod(int id, string denumire)
        {
            _id = id;
            _denumire = denumire;
        }

        public int Id
        {
            get { return _id; }
        }

        public string Denumire
        {
            get { return _denumire; }
        }

        public override string ToString()
        {
            return Denumire;
        }
    }
}
