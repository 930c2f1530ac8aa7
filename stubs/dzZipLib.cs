// Replacement for the dzZipLib zip library, handing on to System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace dzZipLib
{
    public class dzZipLib
    {
        /// <summary>
        /// Extracts every entry into folder, replacing the files that are there; a file that is
        /// no zip throws.
        /// </summary>
        public void UnZipFiles(string folder, string zipFile)
        {
            using (ZipArchive zip = ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string path = Path.Combine(folder, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    if (entry.Name != "")
                    {
                        entry.ExtractToFile(path, true);
                    }
                }
            }
        }
    }
}
