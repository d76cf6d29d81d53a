/*
 * An INetworkConnectionManager that always reports itself connected; Start, End, ShowWait and
 * HideWait do nothing, so callers can run without a network.
 */
namespace Flex.PriroNex.Mobile
{
    public class OfflineNetworkConnectionManager : INetworkConnectionManager
    {
        public void Start()
        {
        }

        public void End()
        {
        }

        public bool IsConnected
        {
            get { return true; } 
        }

        public event ConnectedEventHandler Connected;
        private void OnConnected()
        {
            if(Connected != null)
                Connected();
        }

        public void ShowWait()
        {
        }

        public void HideWait()
        {
        }

    }
}
