/*
 * Exception for operations that need a logged-in user, exposing the three usual NMException
 * constructors.
 */
using System;
using QuasaDex.Core.Core;

namespace CydeRo.Core
{
	public class NoLoggedInUserException : NMException {
		public NoLoggedInUserException() { }
		public NoLoggedInUserException(string message) : base(message) { }
		public NoLoggedInUserException(string message, Exception e) : base(message, e) { }
	}
}
