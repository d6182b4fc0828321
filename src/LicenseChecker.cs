/*
 * Runs three checks that Verify chains with short-circuit AND. The first checks that no debugger
 * is reported, both by Debugger.IsAttached and by NativeMethods. The second checks that the
 * running file passes NativeMethods.VerifyStrongName. The third checks that the entry assembly's
 * public key token matches the expected one. The file and key results are computed once and cached
 * in their flags for the life of the instance, while the debugger check runs on every call.
 */
using System;
using System.Diagnostics;
using System.Reflection;

public sealed class LicenseChecker
{
	private bool fileIntact;

	private bool keyValid;

	private bool fileChecked;

	private bool keyChecked;

	private byte[] expectedToken = new byte[8];

	public LicenseChecker()
	{
	}

	public LicenseChecker(byte[] expectedToken)
	{
		this.expectedToken = expectedToken;
	}

	public bool IsEnvironmentClean()
	{
		return !Debugger.IsAttached && !NativeMethods.IsDebuggerAttached();
	}

	public bool IsFileIntact()
	{
		if (this.fileChecked)
		{
			return this.fileIntact;
		}
		this.fileIntact = false;
		this.fileIntact = this.CheckStrongName();
		this.fileChecked = true;
		return this.fileIntact;
	}

	public bool HasValidKey()
	{
		if (this.keyChecked)
		{
			return this.keyValid;
		}
		this.keyValid = false;
		this.keyValid = LicenseChecker.MatchesPublicKeyToken(this.expectedToken);
		this.keyChecked = true;
		return this.keyValid;
	}

	public bool Verify()
	{
		return this.IsEnvironmentClean() && this.IsFileIntact() && this.HasValidKey();
	}

	private bool CheckStrongName()
	{
		byte b = Convert.ToByte(false);
		byte b2 = Convert.ToByte(true);
		// The file checked is the application base directory joined with the domain's friendly
		// name.
		string text = AppDomain.CurrentDomain.BaseDirectory + AppDomain.CurrentDomain.FriendlyName;
		return NativeMethods.VerifyStrongName(text, b2, ref b);
	}

	private static bool MatchesPublicKeyToken(byte[] expectedToken)
	{
		byte[] publicKeyToken = Assembly.GetEntryAssembly().GetName().GetPublicKeyToken();
		if (expectedToken.Length == publicKeyToken.Length)
		{
			for (int i = 0; i < publicKeyToken.Length; i++)
			{
				// The expected token is stored reversed, so token 01 02 … 08 matches expected 08
				// 07 … 01. A token of a different length, such as the empty token of an unsigned
				// assembly, fails.
				if (expectedToken[publicKeyToken.Length - i - 1] != publicKeyToken[i])
				{
					return false;
				}
			}
		}
		else
		{
			return false;
		}
		return true;
	}
}
