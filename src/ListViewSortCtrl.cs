using System;
using System.Collections;
using System.Windows.Forms;

namespace IxteRel
{
        public class ListViewSortCtrl 
        { 
			   public ListViewSortCtrl()
			   {
			   }

               /// <summary>
               /// Clicking the sorted column toggles its direction; clicking another column sorts
               /// it ascending. The list's ListViewItemSorter must be a ListViewColumnSorter.
               /// </summary>
               public static void ListView_ColumnClick( object sender, System.Windows.Forms.ColumnClickEventArgs e )
               {
               System.Windows.Forms.ListView lv = sender as System.Windows.Forms.ListView;
              
            // Determine if clicked column is already the column that is being sorted.
                  if ( e.Column == ( lv.ListViewItemSorter as ListViewColumnSorter ).SortColumn )
                  {
                  // Reverse the current sort direction for this column.
                  if ( ( lv.ListViewItemSorter as ListViewColumnSorter ).Order == SortOrder.Ascending )
                  {
                      ( lv.ListViewItemSorter as ListViewColumnSorter ).Order = SortOrder.Descending;
                  }
                  else
                  {
                      ( lv.ListViewItemSorter as ListViewColumnSorter ).Order = SortOrder.Ascending;
                  }
                  }
             else
                  {
                 // Set the column number that is to be sorted; default to ascending.
                ( lv.ListViewItemSorter as ListViewColumnSorter ).SortColumn = e.Column;
                ( lv.ListViewItemSorter as ListViewColumnSorter ).Order = SortOrder.Ascending;
                  }
    
               // Perform the sort with these new sort options.
               (( System.Windows.Forms.ListView )sender).Sort();
               }
         }
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int ColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder OrderOfSort;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private CaseInsensitiveComparer ObjectCompare;

        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public ListViewColumnSorter()
        {
            // Initialize the column to '0'
            ColumnToSort = 0;

            // Initialize the sort order to 'none'
            OrderOfSort = SortOrder.None;
            
            // Initialize the CaseInsensitiveComparer object
            ObjectCompare = new CaseInsensitiveComparer();
        }

        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
        public int Compare(object x, object y)
        {
            int compareResult;
            ListViewItem listviewX, listviewY;
            
            // Cast the objects to be compared to ListViewItem objects
            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;

            // Compare the two items

            string temx = getText(listviewX.SubItems[ColumnToSort].Text);  
            string temy = getText(listviewY.SubItems[ColumnToSort].Text);  
            compareResult = ObjectCompare.Compare(  temx ,temy);
            // Calculate correct return value based on object comparison
            if (OrderOfSort == SortOrder.Ascending)
            {                
                return compareResult;
            }
            else if (OrderOfSort == SortOrder.Descending)
            {
                // Invert the value returned by String.Compare.
                return -compareResult;
            }
            else
            {
                // Return '0' to indicate they are equal
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary>
        public int SortColumn
        {
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }


        /// <summary>
        /// Zero-pads each run of digits to nineteen characters, so "item2" sorts before
        /// "item10".
        /// </summary>
        private string getText(string text)
        {
            string ptnum = "";
            string num = "";
            bool isNum = false;
            // The loop runs one step past the end, with an empty character, so a number at the end
            // of the text is still padded.
            for (int i=0;i<=text.Length;i++)
            {

                string tmp = "";
                if (i != text.Length)
                    tmp = text.Substring(i, 1);
                int digit = 0;
                if (int.TryParse(tmp,out digit))
                {
                    isNum = true;
                    num = num + tmp;
                }
                else if (isNum)
                {
                    long nu;
                    // Runs of up to 19 digits are padded to the same width.
                    long.TryParse(num,out nu);
                    // parse num to string 
                    num = String.Format("{0:d19}",nu);
                    ptnum = ptnum + num + tmp;
                    num = "";
                    isNum = false;
                }
                else
                {
                    ptnum = ptnum + tmp;
                }
            }
            return ptnum;
        }
        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }

    }

}
