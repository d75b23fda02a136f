/*
 * Contract for sending one Email; queue processing treats any exception as a failed send.
 */
namespace PelveTix.Base.Server.Code.Dispatchers
{
    public interface IEmailDispatcher
    {
        void SendEmail(Email email);
    }
}
