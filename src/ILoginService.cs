/*
 * Declares login against a given server URL, password change, the current user, admin and
 * open-shift flags, and supervisor names.
 */
namespace Flex.PriroNex.Mobile
{
  public interface ILoginService
  {
    void Login(string userName, string password, string serverUrl);
    void ChangeMyPassword(string oldPassword, string newPassword, string confirmNewPassword);
    string GetCurrentUser();

    bool IsCurrentUserAdmin { get; }
    bool ExistOpenShift { get; }

    string[] GetSupervisors();
  }
}
