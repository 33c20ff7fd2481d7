// Stand-in for the CPK archive packing tool, which can't be had here. It takes the two forms that
// bwInstall_DoWork calls; the CPK format itself can't be had either, so the files are kept in a
// zip container in its place. Like a packing tool's progress, it prints each file it handles.
//   CPKPack -x <archive> -d -o <folder>   unpacks every file of the archive into the folder
//   CPKPack -r <folder> <archive>         packs every file under the folder into the archive
using System;
using System.IO;
using System.IO.Compression;

static class CPKPack
{
    static int Main(string[] args)
    {
        if (args.Length == 5 && args[0] == "-x" && args[2] == "-d" && args[3] == "-o")
        {
            using (ZipArchive archive = ZipFile.OpenRead(args[1]))
                foreach (ZipArchiveEntry entry in archive.Entries)
                    if (entry.Name != "")
                    {
                        string path = Path.Combine(args[4], entry.FullName);
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                        entry.ExtractToFile(path, true);
                        Console.WriteLine(path);
                    }
            return 0;
        }
        if (args.Length == 3 && args[0] == "-r")
        {
            foreach (string file in Directory.GetFiles(args[1], "*", SearchOption.AllDirectories))
                Console.WriteLine(file);
            File.Delete(args[2]);
            ZipFile.CreateFromDirectory(args[1], args[2]);
            return 0;
        }
        Console.Error.WriteLine("usage: CPKPack -x <archive> -d -o <folder> | -r <folder> <archive>");
        return 1;
    }
}
