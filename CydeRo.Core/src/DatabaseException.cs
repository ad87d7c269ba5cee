/*
 * Exception type for database failures, with the usual empty, message and message-plus-inner
 * constructors.
 */
using QuasaDex.Core.Core;
using System;

namespace CydeRo.Core
{
	public class DatabaseException : NMException
    {
		public DatabaseException()
		{
		}

		public DatabaseException(string message) : base(message)
		{
		}

		public DatabaseException(string message, Exception e) : base(message, e)
		{
		}
	}
}
