/*
 * Keeps a small and a large ImageList in step: each added path gets its shell icon in both lists
 * at the same index, so a ListView can use either list with one ImageIndex.
 */
using System.IO;
using System.Windows.Forms;

namespace MelneZa.Universal.Classes
{
    public class IconListManager
    {
        private ImageList smallImageList;
        private ImageList largeImageList;

        public IconListManager(ImageList smallImageList, ImageList largeImageList)
        {
            this.smallImageList = smallImageList;
            this.largeImageList = largeImageList;
        }

        /// <summary>
        /// Adds the icons of a file or a folder and returns their index. A folder gets the closed
        /// folder icon when closedFolderIcon is true, else the open one.
        /// </summary>
        public int AddIcon(string path, bool closedFolderIcon)
        {
            System.Drawing.Icon small;
            System.Drawing.Icon large;
            if (Directory.Exists(path))
            {
                IconReader.FolderType type = closedFolderIcon ? IconReader.FolderType.Closed : IconReader.FolderType.Open;
                small = IconReader.GetFolderIcon(path, IconReader.IconSize.Small, type);
                large = IconReader.GetFolderIcon(path, IconReader.IconSize.Large, type);
            }
            else
            {
                small = IconReader.GetFileIcon(path, IconReader.IconSize.Small, false);
                large = IconReader.GetFileIcon(path, IconReader.IconSize.Large, false);
            }
            smallImageList.Images.Add(small);
            largeImageList.Images.Add(large);
            return smallImageList.Images.Count - 1;
        }
    }
}
