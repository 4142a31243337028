/*
 * Walks an exception and its chain of inner exceptions, and returns true at the first DbException
 * whose ErrorCode equals the given code.
 */
using System;
using System.Data.Common;

namespace Library.Tools.Helpers
{
	public static class ExceptionHelper
	{
		public static bool ExceptionContainsErrorCode(Exception e, int errorCode)
		{
			var dbException = e as DbException;
			if (dbException != null)
			{
				if (errorCode == dbException.ErrorCode)
				{
					return true;
				}
			}

			if (e.InnerException != null)
			{
				return ExceptionContainsErrorCode(e.InnerException, errorCode);
			}

			return false;
		}
	}
}
