/*
 * Exception that FileEntryFactory throws when its time mode matches no declared member; the
 * protected constructor supports serialization.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
public sealed class UnknownTimeModeException : AppExceptionBase
{
	protected UnknownTimeModeException(SerializationInfo info, StreamingContext context) : base(info, context)
	{
	}

	public UnknownTimeModeException()
	{
	}

	public UnknownTimeModeException(string message) : base(message)
	{
	}

	public UnknownTimeModeException(string message, Exception inner) : base(message, inner)
	{
	}
}
