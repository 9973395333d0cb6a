/*
 * Gets shell icons for paths through SHGetFileInfo and declares a few User32 and Shell32 icon
 * functions. IconReader builds an SHGFI flag word from the size, overlay or open-state arguments,
 * asks the shell for an icon handle, clones it into a managed Icon and frees the handle with
 * DestroyIcon. If no handle comes back, it asks again for a fixed dummy file path.
 * GetExplorerLikeIconToFile instead returns an Image, or null when the shell call fails.
 */
using System;
using System.Runtime.InteropServices;

namespace MelneZa.Universal.Classes
{
    public class IconReader
    {
        /// <summary>
        /// The flags include SHGFI_USEFILEATTRIBUTES, so the shell picks the icon from the name and
        /// the normal-file attribute, and the path need not exist.
        /// </summary>
        public static System.Drawing.Icon GetFileIcon(System.String name, IconReader.IconSize size, System.Boolean linkOverlay)
        {
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            uint flags = 272; // SHGFI_ICON | SHGFI_USEFILEATTRIBUTES

            if (linkOverlay == true)
                flags += 32768; // SHGFI_LINKOVERLAY

            // IconSize.Small is 1, the SHGFI_SMALLICON bit. Large adds nothing and keeps the
            // default large icon. A small icon with a link overlay uses 272 + 32768 + 1 = 33041.
            if (IconReader.IconSize.Small == size)
                flags += (uint)IconReader.IconSize.Small;

            Shell32.SHGetFileInfo(name, 128, ref shfi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(shfi), flags); // FILE_ATTRIBUTE_NORMAL

            // A zero handle means the shell gave no icon. The else branch then asks again for a
            // fixed dummy path with the same size and overlay, instead of returning null.
            if (shfi.hIcon != IntPtr.Zero)
            {

                // Icon.FromHandle does not own the handle, so a clone is taken before DestroyIcon
                // frees the handle.
                System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
                User32.DestroyIcon(shfi.hIcon);
                return icon;
            }
            else
                return GetFileIcon("C:\\undefined.undefedExt", size, linkOverlay);

        }


        public enum FolderType : int
        {
            Open = 0,
            Closed = 1
        }

        /// <summary>
        /// Get Icon for specified folder
        /// </summary>
        /// <param name="pathToFolder">path to folder</param>
        /// <param name="size">icon size</param>
        /// <param name="folderType">Closed or opened icon</param>
        public static System.Drawing.Icon GetFolderIcon(string pathToFolder, IconReader.IconSize size, FolderType folderType)
        {
            // This uses the same 272 base as GetFileIcon. Open adds 2 and Small adds 1, so an open
            // small folder icon uses 275.
            uint flags = 272;

            if (folderType == FolderType.Open)
                flags += 2; // flag SHGFI_OPENICON = 0x000000002

            if (IconReader.IconSize.Small == size)
                flags += (uint)IconSize.Small;

            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            // With the directory attribute and SHGFI_USEFILEATTRIBUTES, the shell returns a folder
            // icon even for a path that does not exist.
            Shell32.SHGetFileInfo(pathToFolder, 16, ref shfi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(shfi), flags); // FILE_ATTRIBUTE_DIRECTORY

            // Without a folder icon, the method falls back to the dummy file icon of the requested
            // size, always without a link overlay.
            if (shfi.hIcon != IntPtr.Zero)
            {
                
                System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
                User32.DestroyIcon(shfi.hIcon);
                return icon;
            }
            else
                return GetFileIcon("C:\\undefined.undefedExt", size, false);
        }


        public enum IconSize : int
        {
            Large = 0,
            Small = 1
        }
    }



    public class User32
    {
        [DllImport("User32.dll")]
        public static extern int DestroyIcon(

        IntPtr hIcon);
    }

    public abstract class ExtractAndDestroyIconWin32
    {
        [DllImport("Shell32.dll")]
        public static extern uint ExtractIconEx(string lpszFile, int nIconIndex, ref IntPtr phiconLarge, ref IntPtr phiconSmall, uint nIcons);

        [DllImport("User32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("User32.dll")]
        public static extern bool GetIconInfo(IntPtr hIcon, ref ICONINFO piconinfo);

        /// <summary>
        /// Field order and types follow the Win32 ICONINFO layout that GetIconInfo fills.
        /// </summary>
        public struct ICONINFO
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }
    }

    // Returns the Image like in explorer.
    // use SHGetFileInfo for getting SHFILEINFO struct, 
    // extract from that struct IntPtr hIcon (handle of icon)
    // set icon is equals Icon.FromHandle((IntPtr)shfi.hIcon);
    // Add it to ImageList
    // 
    // return Image == null if SHGetFileInfo fails

    public class GetExplorerLikeIconToFile
    {
        [DllImport("Shell32.dll")]
        public static extern int SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, int cbfileInfo, uint uFlags);

        public static uint SHGFI_ICON = 0x000000100;
        public static uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        public static uint FILE_ATTRIBUTE_NORMAL = 0x000000080;

        /// <summary>
        /// The 260- and 80-character by-value strings match the native SHFILEINFO buffers, because
        /// Marshal.SizeOf of this struct is passed to the shell as its size.
        /// </summary>
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public int dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        public static System.Drawing.Image GetFileIcon(string fullpath)
        {
            SHFILEINFO shfi = new SHFILEINFO();
           

            int res = SHGetFileInfo(fullpath, FILE_ATTRIBUTE_NORMAL, ref shfi, System.Runtime.InteropServices.Marshal.SizeOf(shfi), SHGFI_USEFILEATTRIBUTES | SHGFI_ICON);

            // SHGetFileInfo returns zero on failure, and the method then returns null.
            if (res == 0) return null;
            
            System.Drawing.Icon icon = System.Drawing.Icon.FromHandle(shfi.hIcon);
            
            // The icon is drawn into an ImageList whose image size matches the icon. Images[0] is
            // read back as an Image before the icon and the list are disposed.
            System.Windows.Forms.ImageList imgList = new System.Windows.Forms.ImageList();
            imgList.ImageSize = icon.Size;
            imgList.Images.Add(icon);
            System.Drawing.Image img = imgList.Images[0];
            icon.Dispose();
            // FromHandle does not own the shell's handle, so it is freed here.
            User32.DestroyIcon(shfi.hIcon);
            imgList.Dispose();
            return img;
        }
    }
}
