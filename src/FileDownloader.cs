using System;
using System.IO;
using System.Net;

namespace SICRET_PDA
{
    /// <summary>
    /// Downloads a file over HTTP, as the version update does with the installer.
    /// </summary>
    public class FileDownloader
    {
        /// <summary>
        /// Saves the file at url to path. Returns false, after logging, when the download fails.
        /// </summary>
        public static bool DownloadFile(string url, string path)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, path);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "FileDownloader-->DownloadFile");
                return false;
            }
        }
    }
}
