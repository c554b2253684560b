/*
 * Recursive file-system helpers: one copies a folder tree into a destination, the other searches a
 * folder and its subfolders for a file name.
 */
using System;
using System.IO;

namespace CalmeRex.Classes.Utils
{
    static class FileUtil
    {
        public static void CopyFolder(string sourceFolder, string sDestFolderPath)
        {
            if (!Directory.Exists(sDestFolderPath))
            {
                Directory.CreateDirectory(sDestFolderPath);
            }

            foreach (string file in Directory.GetFiles(sourceFolder))
            {
                string dest = Path.Combine(sDestFolderPath, Path.GetFileName(file));

                // Without an overwrite flag, an existing file of the same name at the destination
                // makes this throw and stops the copy.
                File.Copy(file, dest);
            }

            foreach (string folder in Directory.GetDirectories(sourceFolder))
            {
                string dest = Path.Combine(sDestFolderPath, Path.GetFileName(folder));
                CopyFolder(folder, dest);
            }
        }

        public static Boolean bIsFileInDir(string sFileName, string sDirToCheck)
        {
            Boolean bReturn = false;

            DirectoryInfo di = new DirectoryInfo(sDirToCheck);
            
            String lookForFolder = sFileName;

            // Looks in this folder first, then depth-first through subfolders, returning true at
            // the first hit and false when none has it.
            if (!File.Exists(di + "//" + lookForFolder))
            {
                foreach (DirectoryInfo diSub in di.GetDirectories())
                {
                    // chiamata ricorsiva
                    bReturn = bIsFileInDir(sFileName, diSub.FullName);
                    if (bReturn)
                    {
                        return bReturn;
                    }
                }
            }
            else
            {
                bReturn = true;
            }

            return bReturn;
        }
    }
}
