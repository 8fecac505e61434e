using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace AssetTracker
{
    public partial class ProcessExplorer : Form
    {
        private string thisComputer = "";
        private ListViewColumnSorter lvwColumnSorter = new ListViewColumnSorter();

        public ProcessExplorer(string thisComputerArg)
        {
            InitializeComponent();
            thisComputer = thisComputerArg;
        }
        
        private void ProcessExplorer_Load(object sender, EventArgs e)
        {
            listviewProcessExplorer.ListViewItemSorter = lvwColumnSorter;
            // Loading runs on its own thread so the form opens without waiting for the remote
            // computer to answer.
            new System.Threading.Thread(showTasksOnRemoteMachine).Start();
        }

        // showTasksOnRemoteMachine
        /// <summary>
        /// Method retrieves all processes on a remote computer, and displays the values on the 
        /// GUI in ListView.
        /// </summary>
        private void showTasksOnRemoteMachine()
        {
            // An exception while the processes are listed ends loading; a process that ends while
            // it is read is left out. The rows reach the list on the form's thread.
            try
            {
                System.Diagnostics.Process[] allProcesses = System.Diagnostics.Process.GetProcesses(thisComputer);
                long convertedMemory;
                string stringMemory;
                ListViewItem lvi;
                System.Collections.ArrayList rows = new System.Collections.ArrayList();

                // Integer division truncates, so 1,536,000 bytes shows as 1500k and anything under
                // 1,024 bytes shows as 0k.
                foreach (System.Diagnostics.Process p in allProcesses)
                {
                    try
                    {
                        // convert amount of memory to display from bytes to kilobytes.
                        convertedMemory = p.WorkingSet64 / 1024;
                        // add a "k" to convertedMemory so the number can be read as kilobytes.
                        stringMemory = (convertedMemory.ToString() + "k");
                        // create a ListViewItem and add each value to it.
                        lvi = new ListViewItem(p.ProcessName);
                        // SortColumn takes the clicked column index, so subitems must stay in the
                        // Process, ID, Memory order.
                        lvi.SubItems.Add(p.Id.ToString());
                        lvi.SubItems.Add(stringMemory);
                        rows.Add(lvi);
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
                Invoke((MethodInvoker)delegate { listviewProcessExplorer.Items.AddRange((ListViewItem[])rows.ToArray(typeof(ListViewItem))); });
            }
            catch (Exception e)
            {
                MessageBox.Show("There was an error while connecting to '" + thisComputer + "': " + e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Clicking the current sort column flips its direction; any other column starts ascending.
        /// </summary>
        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            // Perform the sort with these new sort options.
            if (listviewProcessExplorer.Focused)
                listviewProcessExplorer.Sort();
        }

        private void listviewProcessExplorer_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
