/*
 * Data classes exchanged with the back-office web service. They are public fields that
 * XmlSerializer maps to elements of the service namespace, in the shapes the Service proxy sends
 * and receives. Requests carry order and receipt beans; responses return saloons, tables,
 * customers, parties, open orders and sales figures. CallingApplicationCredentials travels as the
 * SOAP header of every call. Value-type fields are always written and keep their defaults when
 * missing on read.
 */
using System;

namespace Flex.PriroNex.Mobile.PriroNexServices {

	#region CallingApplicationCredentials

	/// <summary>
	/// This is the only class here that derives from SoapHeader and has an XmlRoot. Service sends
	/// it with each request from its CallingApplicationCredentialsValue field.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.raltavia.example/services", IsNullable=false)]
	public  class CallingApplicationCredentials : System.Web.Services.Protocols.SoapHeader {
		/// <summary>
		/// Serialized as base64 text, as XmlSerializer does for byte arrays.
		/// </summary>
		public byte[] DeviceID;

		public string UserName;

		public string Password;

		public string CallingApplicationVersion;
	}

	#endregion

	#region SaloonBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class SaloonBean {
		/// <summary>
		/// A saloon lists its tables already split into free and taken ones.
		/// </summary>
		public string Name;

		public FreeTableBean[] FreeTables;

		public TakenTableBean[] TakenTables;
	}

	#endregion

	#region FreeTableBean

	/// <summary>
	/// Same fields as TakenTableBean, but a separate type, so a table's state is known from which
	/// array holds it.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class FreeTableBean {
		public int ID;

		public string Name;

		public bool IsOwnedByCurrentWaiter;
	}

	#endregion

	#region TakenTableBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class TakenTableBean {
		public int ID;

		public string Name;

		public bool IsOwnedByCurrentWaiter;
	}

	#endregion

	#region ClubMemberBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class ClubMemberBean {
		/// <summary>
		/// The two int arrays are plain codes; an array the service leaves out stays null rather
		/// than empty.
		/// </summary>
		public string CardNumber;

		public string Name;

		public bool CanHaveDiscount;

		public bool HasFidelityCard;

		public int[] AllowedPaymentTypes;

		public int[] TransactionClosingMethods;
	}

	#endregion

	#region PartyBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class PartyBean {
		/// <summary>
		/// Carries the same payment and closing code arrays as ClubMemberBean, plus the party's
		/// TransactionID and full opening DateTime.
		/// </summary>
		public int TransactionID;

		public string CardNumber;

		public string Name;

		public DateTime OpeningDateAndTime;

		public int[] AllowedPaymentTypes;

		public bool HasFidelityCard;

		public int[] TransactionClosingMethods;
	}

	#endregion

	#region UndeliverableProduct

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class UndeliverableProduct {
		/// <summary>
		/// Described only by its message; SendOrder and SendOrderOnProtocol return arrays of it.
		/// </summary>
		public string ErrorMessage;
	}

	#endregion

	#region OrderBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class OrderBean {
		/// <summary>
		/// An order is a flat item list: each item's seat travels in OrderItemBean.SeatNumber,
		/// while table, waiter and customer are given once for the whole order.
		/// </summary>
		public OrderItemBean[] Items;

		public int TableID;

		public int WaiterID;

		public string CustomerNumber;
	}

	#endregion

	#region OrderItemBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class OrderItemBean {
		public int PriceListItemID;

		public int SeatNumber;

		/// <summary>
		/// This is a decimal, so quantities need not be whole.
		/// </summary>
		public decimal NumberOfPriceListItems;

		/// <summary>
		/// Optional components and changed serving options are sent per item, each as an array of
		/// its own bean.
		/// </summary>
		public ProductRequestedOptionalComponentBean[] RequestedOptionalComponents;

		public ProductServingOptionBean[] ChangedServingOptions;
	}

	#endregion

	#region ProductRequestedOptionalComponentBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class ProductRequestedOptionalComponentBean {
		public int ComponentID;

		public decimal NumberOfPortions;
	}

	#endregion

	#region OpenOrderBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class OpenOrderBean {
		public DateTime EmitedDate;

		public OpenOrderItemBean[] Items;
	}

	#endregion

	#region OpenOrderItemBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class OpenOrderItemBean {
		/// <summary>
		/// Unlike OrderItemBean, an open item has an Id, a price and a value, but no changed
		/// serving options.
		/// </summary>
		public int Id;

		public int SeatNumber;

		public decimal NumberOfPriceListItems;

		public int PriceListItemID;

		public ProductRequestedOptionalComponentBean[] RequestedOptionalComponents;

		public decimal SellingPrice;

		public decimal SellingValue;
	}

	#endregion

	#region ReceiptBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class ReceiptBean {
		public PaymentBean[] Payments;

		public ForeignCurrencyTransactionBean[] ForeignCurrencyPayments;

		public string MemberCardNumber;

		public int[] PayedOpenOrderItemIDs;

		public bool ApplyDiscount;

		/// <summary>
		/// IsNullable=true makes a null go out as an element marked xsi:nil rather than being left
		/// out.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<decimal> CustomDiscountPercent;

		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<int> TransactionID;

		/// <summary>
		/// This is a single closing method with its Id and Denumire, not an int code as in the
		/// arrays of ClubMemberBean.
		/// </summary>
		public TransactionClosingMethodBean ClosingMethod;
	}

	#endregion

	#region ForeignCurrencyTransactionBean

	/// <summary>
	/// It has no fields, so it serializes as an empty element.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class ForeignCurrencyTransactionBean {
	}

	#endregion

	#region PaymentBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class PaymentBean {
		/// <summary>
		/// A receipt may carry several of these, each an amount with an int PaymentType code.
		/// </summary>
		public decimal Amount;

		public int PaymentType;
	}

	#endregion

	#region TransactionClosingMethodBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class TransactionClosingMethodBean {
		public int Id;

		public string Denumire;
	}

	#endregion

	#region WaiterSalesBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class WaiterSalesBean {
		/// <summary>
		/// ShiftDay is a string, not a DateTime, so its format is whatever the service writes.
		/// </summary>
		public string ShiftDay;

		public int ShiftNumber;

		public decimal Cash;

		public decimal CreditCard;
	}

	#endregion

	#region TableBillNotesBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class TableBillNotesBean {
		public string TableName;

		/// <summary>
		/// Closed bill notes are grouped under the table's name.
		/// </summary>
		public ClosedBillNoteBean[] BillNotes;
	}

	#endregion

	#region ClosedBillNoteBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class ClosedBillNoteBean {
		public int Id;

		public DateTime DateAndTime;

		public decimal Value;

		/// <summary>
		/// Each note lists its sold products, with quantity and value, beside the note's own total
		/// Value.
		/// </summary>
		public SoldProductBean[] Products;
	}

	#endregion

	#region SoldProductBean

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.raltavia.example/services")]
	public  class SoldProductBean {
		public string ProductName;

		public decimal Quantity;

		public decimal Value;
	}

	#endregion
}
