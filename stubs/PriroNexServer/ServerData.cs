// Stands in for the back-office server: the seed of its state, read from one plain XML data file.
using System.IO;
using System.Xml.Serialization;
using Flex.PriroNex.Mobile.PriroNexServices;

namespace PriroNexServer
{
    /// <summary>
    /// The data file, in the program's own beans where they fit. Every saloon lists all its tables
    /// under FreeTables; which are taken follows from the open orders.
    /// </summary>
    [XmlRoot("PriroNexServer", Namespace = Service.Namespace)]
    [XmlType(Namespace = Service.Namespace)]
    public class ServerData
    {
        public string InstallationURL;

        public bool ShiftOpen;

        /// <summary>The payment types (Prioritate) counted as cash and as card in a waiter's sales.</summary>
        public int CashPaymentType;

        public int CreditCardPaymentType;

        public Waiter[] Waiters;

        public Supervisor[] Supervisors;

        /// <summary>What every waiter's login answer shares: flags, payment types, closing methods.</summary>
        public LoginMessage Settings;

        public DefaultMenuMessage Menu;

        [XmlArrayItem("Saloon")]
        public SaloonBean[] Saloons;

        public Member[] Members;

        [XmlArrayItem("Party")]
        public PartyBean[] Parties;

        /// <summary>A product with no entry here is not counted.</summary>
        public Stock[] Stock;

        public static ServerData Load(string fileName)
        {
            using (Stream file = File.OpenRead(fileName))
            {
                ServerData data = (ServerData)new XmlSerializer(typeof(ServerData)).Deserialize(file);
                foreach (Member member in data.Members)
                    member.Card.CanHaveDiscount = member.DiscountPercent > 0;
                return data;
            }
        }
    }

    [XmlType(Namespace = Service.Namespace)]
    public class Waiter
    {
        [XmlAttribute] public int ID;
        [XmlAttribute] public string Name;
        [XmlAttribute] public string Password;
        [XmlAttribute] public bool IsAdmin;
    }

    [XmlType(Namespace = Service.Namespace)]
    public class Supervisor
    {
        [XmlAttribute] public string Name;
        [XmlAttribute] public string Password;
    }

    [XmlType(Namespace = Service.Namespace)]
    public class Member
    {
        [XmlAttribute] public decimal DiscountPercent;
        [XmlAttribute] public bool ProtocolAllowed;
        public ClubMemberBean Card;
    }

    [XmlType(Namespace = Service.Namespace)]
    public class Stock
    {
        [XmlAttribute] public int Product;
        [XmlAttribute] public decimal Quantity;
    }
}
