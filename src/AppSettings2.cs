using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

public sealed partial class AppSettings2
{
    public static string[] GetMatchingDirectories(string path)
    {
        if (path == null)
            return null;

        try
        {
            List<string> result = new List<string>();
            string[] subDirectories = Directory.GetDirectories(path);
            foreach (string directory in subDirectories)
            {
                if (IsMatchingDirectory(directory))
                    result.Add(directory);
            }
            return result.ToArray();
        }
        catch (Exception e)
        {
            Trace.TraceError("ERROR reading directories of {0}: {1}", GetWorkingDirectory(), e.ToString());
        }
        return null;
    }
}
