using System;
using System.Runtime.Serialization;

/// <summary>
/// Common base for this program's exceptions. The serialization constructor keeps it serializable.
/// </summary>
[Serializable]
public class AppException2 : ApplicationException
{
	protected AppException2(SerializationInfo info, StreamingContext context) : base(info, context)
	{
	}

	public AppException2()
	{
	}

	public AppException2(string message) : base(message)
	{
	}

	public AppException2(string message, Exception inner) : base(message, inner)
	{
	}
}
