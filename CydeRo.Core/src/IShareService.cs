/*
 * Shares text with a subject through one synchronous call.
 */
namespace CydeRo.Core
{
    public interface IShareService
    {
        void ShareText(string subject, string text);
    }
}
