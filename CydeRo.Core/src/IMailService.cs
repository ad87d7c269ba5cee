/*
 * Sends an email with or without a body. Both overloads take an Action completion handler instead
 * of returning a Task.
 */
using System;

namespace CydeRo.Core
{
    public interface IMailService
    {
        void SendEmail(string email, string subject, Action completionHandler);
        void SendEmail(string email, string subject, string body, Action completionHandler);
    }
}
