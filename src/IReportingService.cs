/*
 * Declares queries for the current waiter sales and the waiter's bill notes on the current shift.
 */
using Flex.PriroNex.Mobile.PriroNexServices;
using Flex.PriroNex.Mobile.BillUseCase;

namespace Flex.PriroNex.Mobile
{
  public interface IReportingService
  {
    WaiterSales[] GetCurrentWaiterSales();
    TableBillNotes[] GetWaiterBillNotesOnCurrentShift();
  }
}
