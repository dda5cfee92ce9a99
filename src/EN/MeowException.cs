/*
 * Application exception type adding no members to ApplicationException.
 */
using System;

namespace EN
{
	public class MeowException : ApplicationException
	{
	}
}
