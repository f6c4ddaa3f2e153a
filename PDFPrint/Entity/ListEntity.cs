/*
 * Carries one list row's download URL, target file name and printer kind to a pool worker.
 */
using System.Windows.Forms;

namespace PDFPrint.Entity
{
    public class ListEntity
    {
        public string Url { get; set; }

        public ListViewItem Itemobj
        {
            get;
            set;
        }

        public bool IsTemplate
        {
            get;
            set;
        }

        public string filename;
    }
}
