/*
 * Builds a lazily loaded folder tree from the Windows shell namespace and maps nodes back to
 * file-system paths. PopulateTree clears the tree and has AddRootNode create a Desktop root whose
 * folder children are added at once. Every node's Tag holds its shell FolderItem, which the other
 * methods cast back. CheckForSubDirs gives each node that has qualifying subfolders one
 * placeholder child tagged DUMMYNODE, and ExpandBranch swaps that placeholder for the real
 * children. AddTreeNode appends icons to the shared ImageList, with a running counter tracking the
 * index of its last image.
 */
using System;
using Shell32;
using System.Windows.Forms;
using System.IO;
using ZalroVia.GaugeExplorer.Helper;

namespace ZalroVia.GaugeExplorer.Helper
{
    /// <summary>
    /// Has some shell stuff for generating a tree view with folders and subfolders and returning its path
    /// </summary>
    public class ShellOperations
    {
        public enum ShellFolder
        {
            Desktop = 0,
            DesktopDirectory = 0x10,
            MyComputer = 0x11,
            MyDocuments = 0x5,
            MyPictures = 0x27,
            History = 0x22,
            Favorites = 0x06,
            Fonts = 0x14,
            ControlPanel = 0x03,
            TemporaryInternetFiles = 0x20,
            MyNetworkPlaces = 0x13,
            NetworkNeighborhood = 0x12,
            ProgramFiles = 0x26,
            RecentFiles = 0x08,
            StartMenu = 0x0B,
            Windows = 0x24,
            Printers = 0x04,
            RecycleBin = 0x0a,
            Cookies = 33,
            ApplicationData = 0x1a,
            SendTo = 0x09,
            StartUp = 0x07
        }
        

        /// <summary>
        /// Returns the folder path of the node's FolderItem, or an empty string in three cases: the
        /// path contains "::", it names no existing directory, or the Tag cannot be read as a
        /// FolderItem, which the catch also turns into an empty result.
        /// </summary>
        public static string GetFilePath(TreeNode tn)
        {
            try
            {
    
                Shell32.FolderItem tag = (FolderItem)tn.Tag;
                string path = tag.Path;
                if (path.IndexOf("::") >= 0)
                {
                    path = "";
                    return path;
                }
                else
                {
                    if (Directory.Exists(path))
                    {
                        return path;
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch
            {
                return "";
            }
        }



        public static void PopulateTree(TreeView tree, ImageList imageList)
        {
            // The counter starts at the index of the last image already in the list, because
            // AddTreeNode increments it before use. With three images it starts at 2, and the
            // first node gets images 3 and 4.
            int imageCount = imageList.Images.Count - 1;
            tree.Nodes.Clear();
            AddRootNode(tree, ref imageCount, imageList,
            ShellFolder.Desktop, true);
            if (tree.Nodes.Count > 1)
            {
                tree.SelectedNode = tree.Nodes[1];
                ExpandBranch(tree.Nodes[1], imageList);
            }
        }
        private static void AddRootNode(TreeView tree, ref
        int imageCount, ImageList imageList, ShellFolder
        shellFolder, bool getIcons)
        {
            Shell32.Shell shell = new Shell();
            Shell32.Folder rootFolder;
            Shell32.FolderItems rootFolderItems;
            rootFolder = shell.NameSpace(shellFolder);
            rootFolderItems = rootFolder.Items();
            tree.Nodes.Clear();
            // The root uses image 0 for both states. Its Tag comes from the item in the desktop
            // directory's parent folder whose name matches that folder's title, and it stays null
            // if no item matches.
            TreeNode rootNode = new TreeNode("Desktop", 0, 0);
            Folder desktopFolder = shell.NameSpace(ShellFolder.DesktopDirectory);
            foreach (FolderItem item in desktopFolder.ParentFolder.Items())
            {
                if (item.Name == desktopFolder.Title)
                {
                    rootNode.Tag = item;
                    break;
                }
            }
            tree.Nodes.Add(rootNode);
            // Top-level children only need to be folders, while deeper levels must also be
            // IsFileSystem and not IsBrowsable.
            foreach (FolderItem item in rootFolderItems)
            {
                if (item.IsFolder)
                {
                    TreeNode newNode = AddTreeNode(item, ref
                    imageCount, imageList, getIcons);
                    rootNode.Nodes.Add(newNode);
                    CheckForSubDirs(newNode, imageList);
                }
            }
        } 
        private static void FillSubDirectories(TreeNode tn, ref 
        int imageCount, ImageList imageList, bool getIcons) 
        {
            Shell32.FolderItem item = (FolderItem)tn.Tag;
            Shell32.Folder folder = (Folder)item.GetFolder;
            
            foreach (FolderItem subitem in folder.Items())
            {
                if (subitem.IsFileSystem && subitem.IsFolder && !subitem.IsBrowsable)
                {
                    TreeNode newNode = AddTreeNode(subitem, ref
                    imageCount, imageList, getIcons);
                    tn.Nodes.Add(newNode);
                    CheckForSubDirs(newNode, imageList);
                }
            }
        }
        private static void CheckForSubDirs(TreeNode tn,
        ImageList imageList)
        {
            // Only a node with no children yet gets a placeholder, so calling this twice does not
            // add a second one.
            if (tn.Nodes.Count == 0)
            {
                // Any shell failure, such as a Tag that is not a FolderItem, leaves the node
                // without a placeholder instead of throwing.
                try
                {
                    Shell32.FolderItem item = (FolderItem)tn.Tag;
                    Shell32.Folder folder = (Folder)item.GetFolder;
                    bool hasSubDirs = false;
                    // Enumeration stops at the first qualifying subfolder, since one is enough to
                    // show the expand button. The filter matches the one ExpandBranch uses, so a
                    // placeholder means real children will appear.
                    foreach (FolderItem subitem in folder.Items())
                    {
                        if (subitem.IsFileSystem &&
                        subitem.IsFolder && !subitem.IsBrowsable)
                        {
                            hasSubDirs = true;
                            break;
                        }
                    }
                    if (hasSubDirs)
                    {
                        TreeNode newNode = new TreeNode();
                        newNode.Tag = "DUMMYNODE";
                        tn.Nodes.Add(newNode);
                    }
                }
                catch
                {
                }
            }
        }
        public static void ExpandBranch(TreeNode tn, 
        ImageList imageList) // expands the directory Folders
        {
            // Only an unexpanded node, holding exactly the single placeholder, is filled. Once its
            // real children are in place, the check fails and later calls change nothing.
            if (tn.Nodes.Count == 1 && 
            tn.Nodes[0].Tag.ToString() == "DUMMYNODE")
            {
                tn.Nodes.Clear();
                Shell32.FolderItem item = (FolderItem)tn.Tag;
                Shell32.Folder folder = (Folder)item.GetFolder;
                // The counter is re-read from the list on each expansion, so new icon indices
                // continue after images added earlier.
                int imageCount = imageList.Images.Count - 1;
                foreach (FolderItem subItem in folder.Items())
                {
                    if (subItem.IsFileSystem && subItem.IsFolder && !subItem.IsBrowsable)
                    {
                        TreeNode newNode = AddTreeNode(subItem, 
                        ref imageCount, imageList, true);
                        tn.Nodes.Add(newNode);
                        // Each new child gets its own placeholder check, so the tree grows one
                        // level per expansion.
                        CheckForSubDirs(newNode, imageList);
                    }
                }
            }
        }

        /// <summary>
        /// Add a TreeNode
        /// </summary>
        /// <param name="item"></param>
        /// <param name="imageCount"></param>
        /// <param name="imageList"></param>
        /// <param name="getIcons"></param>
        /// <returns></returns>
        static private TreeNode AddTreeNode(FolderItem item, ref int
        imageCount, ImageList imageList, bool getIcons)
        {
            TreeNode newNode = new TreeNode();
            newNode.Text = item.Name;
            newNode.Tag = item;
            if (getIcons)
            {
                try
                {
                    // The indices are assigned before the images are appended, so they name the
                    // two slots the next Add calls fill: the unselected icon at the first and the
                    // selected icon at the second.
                    imageCount++;
                    newNode.ImageIndex = imageCount;
                    imageCount++;
                    newNode.SelectedImageIndex = imageCount;
                    imageList.Images.Add(ExtractIcons.GetIcon
                    (item.Path, false, imageList));
                    imageList.Images.Add(ExtractIcons.GetIcon
                    (item.Path, true, imageList));
                }catch
                {
                    // The counter follows the images actually added, then falls back to the fixed
                    // images at indices 1 and 2, which the image list is expected to already hold.
                    imageCount = imageList.Images.Count - 1;
                    newNode.ImageIndex = 1;
                    newNode.SelectedImageIndex = 2;
                }
                
            }
            else
            {
                // Without icons, the node uses the fixed images at indices 1 and 2.
                newNode.ImageIndex = 1;
                newNode.SelectedImageIndex = 2;
            }
            return newNode;
        }


    }
}
