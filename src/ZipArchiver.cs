using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

internal sealed class ZipArchiver
{
    public static void WriteArchive(string sourcePath, string destinationZip)
    {
        ArrayList files = GenerateFileList(sourcePath);
        // Trims the parent path and its separator so entry names start at the source folder. For
        // example, with source C:\p\App the parent "C:\p" is 4 characters, so 5 are trimmed and
        // C:\p\App\a.txt becomes App\a.txt. A drive root such as "C:\" already ends in its
        // separator, which is not counted twice.
        int TrimLength = (Directory.GetParent(sourcePath).ToString()).TrimEnd(Path.DirectorySeparatorChar).Length + 1;
        // find number of chars to remove     
        // from orginal file path

        ZipWriter zipStream = new ZipWriter(File.Create(destinationZip));
        zipStream.SetLevel(9);
    
        foreach (string file in files)
        {
            ArchiveEntry entry = new ArchiveEntry(file.Remove(0, TrimLength));
            zipStream.PutNextEntry(entry);

            // Entries ending in a separator mark empty folders and carry no data.
            if(!file.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                FileStream fs = File.OpenRead(file);
                // The whole file is read into memory at once.
                byte[] buffer = new byte[fs.Length];
                fs.Read(buffer, 0, buffer.Length);
                fs.Close();
                zipStream.Write(buffer, 0, buffer.Length);
                Console.Write(" .");
            }

        }
        zipStream.Finish();
        zipStream.Close();
    }

    // Recurses down the folder structure
    private static ArrayList GenerateFileList(string Dir)
    {
        ArrayList fils = new ArrayList();

        foreach (string file in Directory.GetFiles(Dir)) 
        {
            fils.Add(file);
        }

        foreach (string dirs in Directory.GetDirectories(Dir))
        {
            foreach (object ob in GenerateFileList(dirs))
            {
                fils.Add(ob);
            }
        }
        
        // Only folders with no files anywhere below them get a marker entry.
        if(fils.Count == 0)
        {
            // An empty zip folder is not added to a zip archive. 
            // For a workaround have a dummy file in each folder (end with slash '/'),
            // or extract the zip containing the new empty directory,
            // with the zip containing the current directory.                
            fils.Add(Dir + Path.DirectorySeparatorChar);
        }
        return fils;
    }


}
