using Flex.PriroNex.Mobile.PriroNexServices;

namespace Flex.PriroNex.Mobile
{
  /// <summary>
  /// Sales figures for the logged-in waiter.
  /// </summary>
  public interface IReportingService
  {
    WaiterSales[] GetCurrentWaiterSales();
    TableBillNotes[] GetWaiterBillNotesOnCurrentShift();
  }
}
