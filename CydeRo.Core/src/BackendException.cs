/*
 * Exception for failed backend requests that also carries an HTTP status code; every constructor
 * defaults it to 0, which is no defined HttpStatusCode value, so 0 marks a failure without a
 * status.
 */
using System;
using System.Net;
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
    public class BackendException : NMException
    {
        public BackendException(HttpStatusCode statusCode = 0) : base()
        {
            StatusCode = statusCode;
        }

        public BackendException(string message, HttpStatusCode statusCode = 0) : base(message)
        {
            StatusCode = statusCode;
        }

        public BackendException(string message, Exception e, HttpStatusCode statusCode = 0) : base(message, e)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; private set; }
    }
}
