/*
 * Declares starting and ending the connection, showing and hiding a wait indicator, the connection
 * state and a Connected event.
 */
namespace Flex.PriroNex.Mobile
{
  public interface INetworkConnectionManager
  {
    void Start();
    void End();

    void ShowWait();
    void HideWait();

    bool IsConnected { get; }
    event ConnectedEventHandler Connected;
  }
}
