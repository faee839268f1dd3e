using System;
using System.IO;

namespace ESRI.Production.Reviewer.Common.Security
{
    /// <summary>
    /// Tells whether this process may write into a folder, by writing and removing a file there.
    /// </summary>
    public class DirectorySecurityInfo
    {
        public bool CheckWriteAccess(string folder)
        {
            string probe = Path.Combine(folder, "~write" + Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
