/*
 * Declares a numeric or alphanumeric keyboard mode and activation and deactivation of the input
 * panel.
 */
namespace Flex.PriroNex.Mobile
{
  public enum KeyboardMode : int { Numeric, AlphaNumeric }
  
  public interface IInputPanelManager
  {
    void Activate();
    void Deactivate();
  }
}
