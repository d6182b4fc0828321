/*
 * Base for the program's own exceptions, built on ApplicationException; the protected constructor
 * lets binary serialization rebuild it and derived exceptions.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
public class AppExceptionBase : ApplicationException
{
	protected AppExceptionBase(SerializationInfo info, StreamingContext context) : base(info, context)
	{
	}

	public AppExceptionBase()
	{
	}

	public AppExceptionBase(string message) : base(message)
	{
	}

	public AppExceptionBase(string message, Exception inner) : base(message, inner)
	{
	}
}
