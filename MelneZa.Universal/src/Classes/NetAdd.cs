/*
 * Swaps the positions of two pages in a TabControl by rebuilding its page list in the new order.
 */
using System.Collections;
using System.Windows.Forms;

namespace MelneZa.Universal.Classes
{
    public class NetAdd
    {
        /// <summary>
        /// Swap 2 pages in tabcontrol
        /// </summary>
        public static void SwapPagesInTabControl(ref TabControl tabControl, TabPage pageFrom, TabPage pageTo)
        {
            // Pages other than the two keep their index. If pageFrom equals pageTo, the order is
            // unchanged.
            ArrayList SorterArr = new ArrayList();
            foreach (TabPage tmpPage in tabControl.TabPages)            
                if(tmpPage == pageFrom)
                    SorterArr.Add(pageTo);
                else
                    if (tmpPage == pageTo)
                        SorterArr.Add(pageFrom);
                    else
                        SorterArr.Add(tmpPage);

            // All pages are removed and then re-added from the list, so the control shows the new
            // order.
            while (tabControl.TabPages.Count > 0)            
                tabControl.TabPages.RemoveAt(0);
            
            foreach (TabPage tmpPage in SorterArr)
                tabControl.TabPages.Add(tmpPage);
        }
    }
}
