using System;
using System.IO;


  namespace ZalroVia.GaugeExplorer.Helper
  {
	public class FileOperations
	{
            /// <summary>
            /// Shared by all callers. Set only when RenameParentDir, RenameFile or CopyFile fails,
            /// and never cleared on success.
            /// </summary>
            private static string m_LastError;
            public static string LastError
            {
                get { return m_LastError; }
            }

            /// <summary>
            /// Resolve a fullpath locally if not
            /// p_Path ist setup with a fullpath definition
            /// </summary>
            /// <param name="p_Name"></param>
            /// <param name="p_Path"></param>
            /// <returns></returns>
            public static string ResolveFullPath(string p_Name, string p_Path)
            {
                // Both are normalised first, so '/' and '\' compare equal.
                string sFile = GetCompatiblePath(p_Name);
                string sPath = GetCompatiblePath(p_Path);

                string sFull;
                // Case-insensitive prefix test. An empty p_Path matches every name, so the name is
                // returned unchanged.
                if (sFile.ToUpper().StartsWith(sPath.ToUpper()))
                {
                    sFull = sFile;
                }
                else if (sFile.IndexOf(":") > 0 || sFile.IndexOf(DirectorySeparator) > 0) 
                { 
                    sFull = sFile; 
                }
                else
                {
                    sFull = sPath;

                    // E.g. p_Path "c:\g" and name "x.gau" give "c:\g\x.gau".
                    if (!sFull.EndsWith(DirectorySeparator)) sFull = sFull + DirectorySeparator;
                    sFull = sFull + sFile;
                }
                return sFull;
            }

            
            /// <summary>
            /// Return a psth provider as an compliant pasth name so
            /// os compatible handling take place.
            /// </summary>
            /// <param name="p_Path"></param>
            /// <returns></returns>
            public static string GetFilename(string p_Path)
            {
                return System.IO.Path.GetFileName( GetCompatiblePath(p_Path) );
            }

            /// <summary>
            /// Return the stub name of a directory, leaving the path.
            /// os compatible handling take place.
            /// </summary>
            /// <param name="p_Path"></param>
            /// <returns></returns>
            public static string GetFolderName(string p_Path)
            {
                return new DirectoryInfo(GetCompatiblePath(p_Path)).Name;
            }

            /// <summary>
            /// Return a psth provider as an compliant pasth name so
            /// os compatible handling take place.
            /// </summary>
            /// <param name="p_Path"></param>
            /// <returns></returns>
            public static string GetDirname(string p_Path)
            {
                // Returns null for a root such as "c:\".
                return System.IO.Path.GetDirectoryName( GetCompatiblePath(p_Path) );
            }

            /// <summary>
            /// Return filename extension of a full path.
            /// os compatible handling take place.
            /// </summary>
            /// <param name="p_Path"></param>
            /// <returns></returns>
            public static string GetExtension(string p_Path)
            {
                return System.IO.Path.GetExtension(GetCompatiblePath(p_Path));
            }

            /// <summary>
            /// returns the parent folder name of a folder or file
            /// with a fullpath name
            /// </summary>
            /// <param name="p_Path"></param>
            /// <returns></returns>
            public static string GetParentDirname(string p_Path)
            {
                FileInfo fiDst = new FileInfo(GetCompatiblePath(p_Path));
                // E.g. "c:\g\panel\x.cfg" gives "panel". A root path has no Directory, so this
                // throws.
                return fiDst.Directory.Name;
            }


            /// <summary>
            /// Move to the Folder, given by p_Path from the current
            /// folder value
            /// </summary>
            /// <param name="p_Path"></param>
            public static string GoUp(string p_Path)
            {
                string sFolder = GetCompatiblePath(p_Path);
                // A trailing separator is no part of the folder name, so it is dropped first; a
                // drive root keeps it.
                if (sFolder.Length > 1 && sFolder.EndsWith(DirectorySeparator) && !sFolder.EndsWith(":" + DirectorySeparator))
                    sFolder = sFolder.Substring(0, sFolder.Length - 1);

                string sStub = GetFolderName(sFolder);
                if (sStub.Length > 0)
                {
                    // Cuts from the normalised form, so a '/' path loses its trailing separator
                    // too. E.g. "c:\g\panel" becomes "c:\g\", then "c:\g".
                    sStub = sFolder.Substring(0, sFolder.Length - sStub.Length);
                    if (sStub.EndsWith(DirectorySeparator)) sStub = sStub.Substring(0, sStub.Length - 1);

                    sFolder = sStub;
                }

                return sFolder;
            }

            /// <summary>
            /// rename the parent dir of a file and give full path
            /// as result of the operation
            /// </summary>
            /// <param name="p_OldName"></param>
            /// <param name="p_NewName"></param>
            /// <returns></returns>
            public static string RenameParentDir(string p_OldName, string p_NewName)
            {
                try
                {
                    //retrieve data
                    string sFilename = FileOperations.GetFilename(p_OldName);
                    // E.g. p_OldName "c:\g\old\x.gau" and p_NewName "new": file "x.gau", folder
                    // "old", source "c:\g\old".
                    string sDirname = FileOperations.GetParentDirname(p_OldName);
                    string sSource = FileOperations.GetDirname(p_OldName);

                    //retrieve destination dir
                    string sDest = sSource.Substring(0, sSource.Length - sDirname.Length);
                    sDest = FileOperations.Add(sDest, p_NewName);

                    System.IO.Directory.Move(FileOperations.GetDirname(p_OldName), sDest);
                    // Returns the file's new full path, e.g. "c:\g\new\x.gau"; on failure "" and
                    // LastError is set.
                    return FileOperations.Add(sDest, sFilename);

                }
                catch (Exception e)
                {
                    m_LastError = e.Message;
                }
                return "";
            }

            /// <summary>
            /// Return a ;path compliant combination of the two folder strings
            /// os compatible handling take place.
            /// </summary>
            /// <param name="p_String1"></param>
            /// <param name="p_StringAdd"></param>
            /// <returns></returns>
            public static string Add(string p_String1, string p_StringAdd)
            {
                // Path.Combine returns the second part alone when it is rooted, e.g. Add("c:\g",
                // "d:\x") gives "d:\x". A null part throws in GetCompatiblePath.
                return System.IO.Path.Combine(GetCompatiblePath(p_String1), GetCompatiblePath(p_StringAdd));
            }

            /// <summary>
            /// Return a ;path compliant combination of the three paramater strings
            /// os compatible handling take place.
            /// </summary>
            /// <param name="p_String1"></param>
            /// <param name="p_StringAdd1"></param>
            /// <param name="p_StringAdd2"></param>
            /// <returns></returns>
            public static string Add(string p_String1, string p_StringAdd1, string p_StringAdd2)
            {
                return FileOperations.Add(FileOperations.Add(p_String1, p_StringAdd1), p_StringAdd2);
            }
            
            /// <summary>
            /// Return The Path seperator for the current system
            /// </summary>
            /// <returns></returns>
            public static string DirectorySeparator
            {
                get
                {
                    // Fixed to the backslash; ResolvePath also hard-codes it.
                    return "\\";    //This is the case for windows.
                }
            }

            /// <summary>
            /// Return a compatible path seperator for PHP folder. This is
            /// done allways automatically in methods
            /// </summary>
            /// <param name="p_Path"></param>
            /// <returns></returns>
            public static string GetCompatiblePath(string p_Path)
            {
                // Only '/' is rewritten to '\'. A null path throws.
                return p_Path.Replace("/", DirectorySeparator);
            }

            public static bool RenameFile(string p_From, string p_To)
            {
                bool b = true;
                try
                {
                    // File.Move fails when the target already exists; failures return false and
                    // set LastError.
                    System.IO.File.Move(FileOperations.GetCompatiblePath(p_From), GetCompatiblePath(p_To));
                }
                catch (Exception exc)
                {
                    b = false;
                    m_LastError = exc.Message;
                }
                return b;
            }

            public static bool CopyFile(string p_From, string p_To)
            {
                bool b = true;
                try
                {
                    // No overwrite: an existing target makes this fail, returning false and
                    // setting LastError.
                    System.IO.File.Copy(GetCompatiblePath(p_From), GetCompatiblePath(p_To));
                }
                catch (Exception exc)
                {
                    b = false;
                    m_LastError = exc.Message;
                }
                return b;
            }

            public static bool FileExists(string p_Path)
            {
                // Unlike FolderExists, an empty path or invalid characters throw here instead of
                // returning false.
                FileInfo fi = new FileInfo(GetCompatiblePath(p_Path));
                return fi.Exists;
            }

            public static bool FolderExists(string p_Path)
            {
                try
                {
                    // Empty gives false; null or invalid paths throw inside the try and also give
                    // false.
                    if (p_Path.Length > 0)
                    {
                        DirectoryInfo di = new DirectoryInfo(GetCompatiblePath(p_Path));
                        return di.Exists;
                    }
                    else
                        return false;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Retruns a relative path from given p_From child path and p_Path parent path.
            /// </summary>
            /// <param name="p_Path"></param>
            /// <param name="p_From"></param>
            /// <returns></returns>
            public static string GetRelativePath(string p_Path, string p_From)
            {
                string sPath = GetCompatiblePath(p_Path);
                string sFrom = GetCompatiblePath(p_From);

                // Case-insensitive prefix test on whole folders. E.g. "c:\g\panel\x.cfg" from "c:\g"
                // gives "panel\x.cfg", while "c:\gx" is not below "c:\g".
                string sFromFolder = (sFrom.Length == 0 || sFrom.EndsWith(DirectorySeparator)) ? sFrom : sFrom + DirectorySeparator;
                if ((sPath + DirectorySeparator).ToUpper().StartsWith(sFromFolder.ToUpper()))
                {
                    sPath = sPath.Substring(sFrom.Length);
                    if (sPath.StartsWith(DirectorySeparator))
                        sPath = sPath.Substring(1);
                }
                else
                {
                    // Collects the common leading characters, then cuts them back to the last
                    // whole folder, so "c:\g\ab" and "c:\g\ac" share "c:\g\".
                    string sMatch = "";
                    int n;
                    for (n = 0; n < Math.Min(sPath.Length, sFrom.Length); n++)
                    {
                        if (sPath.ToLower()[n] == sFrom.ToLower()[n])
                        {
                            sMatch = sMatch + sFrom.Substring(n, 1);
                        }
                        else
                            break;
                    }
                    sMatch = sMatch.Substring(0, sMatch.LastIndexOf(DirectorySeparator) + 1);

                    // Both recursive calls take the first branch, because sMatch is a prefix of
                    // each path.
                    string s1 = GetRelativePath(sPath, sMatch);
                    string s2 = GetRelativePath(sFrom, sMatch);

                    string[] arStr = s2.Split(DirectorySeparator.ToCharArray()[0]);
                    int nLen = arStr.Length;

                    sPath = "";
                    // One ".." per segment of s2, as in the first branch the result leads from
                    // p_From to p_Path. E.g. "c:\g\a\x" from "c:\g\b" gives s1 "a\x" and s2 "b", so
                    // the result is "..\a\x".
                    for (int i = 0; i < nLen; i++)
                        sPath = sPath + ".." + DirectorySeparator;

                    sPath = sPath + s1;
                }
                return sPath;
            }

            public static void Edit(string editor)
            {


                

             }


            public static string GetSearchPattern(string p_Path, string p_Pattern)
            {
                // E.g. "c:\g\x.gau" with "*.cfg" gives "c:\g\*.cfg".
                return FileOperations.Add(FileOperations.GetDirname(p_Path), p_Pattern);
            }

            /// <summary>
            /// resolves a path, based on a full path and similar information.
            /// with a local folder define.
            /// 
            /// Example:
            /// p_DefaultFolder = "c:\folder", p_Name = "f:\folder1\folder"->"f:\folder1\folder"
            /// p_DefaultFolder = "c:\folder", p_Name = "..\subfolder"         ->"c:\subfolder"
            /// p_DefaultFolder = "c:\folder", p_Name = "subfolder"            ->"c:\folder\subfolder"
            /// p_DefaultFolder = "c:\folder", p_Name = "..\..\subfolder"      ->"c:\subfolder
            /// </summary>
            /// <param name="p_DefaultFolder"></param>
            /// <param name="p_Name"></param>
            /// <returns></returns>
            public static string ResolvePath(string p_DefaultFolder, string p_Name)
            {
                string sResult;

                // Only names containing "..\" after normalisation take this branch; all others go
                // through ResolveFullPath.
                if (FileOperations.GetCompatiblePath(p_Name).IndexOf("..\\") >= 0)
                {

                    string sRelativeSequence =  FileOperations.GetCompatiblePath(p_Name);
                    // A trailing separator is trimmed so the split gives no empty last segment.
                    if (sRelativeSequence.EndsWith("\\"))
                        sRelativeSequence = sRelativeSequence.Substring(0, sRelativeSequence.Length - 1);

                    string[] arRel = sRelativeSequence.Split('\\');

                    string sPath = FileOperations.GetCompatiblePath (p_DefaultFolder);
                    if( sPath.EndsWith("\\") )
                        sPath = sPath.Substring(0, sPath.Length-1);

                    string[] arAbs = sPath.Split('\\');

                    int nUps = 0;
                    for (int i = 0; i < arRel.Length; i++)
                    {
                        // Only leading ".." segments are counted; a ".." later in the name is
                        // copied through unchanged.
                        if (arRel[i] == "..")
                            nUps++;
                        else
                            break;
                    }

                    sResult = "";
                    // E.g. "c:\folder" with "..\subfolder": segments "c:" and "folder", one up, so
                    // only "c:" is kept. The first segment, the drive, is kept for any number of ups.
                    for (int i = 0; i < Math.Max(arAbs.Length - nUps, 1); i++)
                    {

                        // A separator goes before every kept segment except the first, so "c:" is
                        // never given a leading '\'.
                        if (i > 0) 
                            sResult = sResult + "\\";
                        
                        
                        sResult = sResult + arAbs[i];
                   }

                    for (int i = nUps; i < arRel.Length; i++)
                        sResult = sResult + "\\" + arRel[i];

                }
                else
                {
                    // Note the argument order: the name comes first, then the default folder.
                    sResult = ResolveFullPath(p_Name, p_DefaultFolder);
                }

                return sResult;
            }
        }
  }
