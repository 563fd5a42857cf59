/*
 * Declares a delegate for methods that take one message string and return nothing.
 */
using System;

namespace Garrino.Testing
{
	public delegate void AddMessageDelegate(String s);
}
