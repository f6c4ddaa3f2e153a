// Stand-in for the print settings of the commercial renderer O2S.Components.PDFRender4NET.
using System.Drawing.Printing;

namespace O2S.Components.PDFRender4NET.Printing
{
    public enum PageScaling
    {
        RealSize
    }

    public class PDFPrintSettings
    {
        public PDFPrintSettings(PrinterSettings printerSettings)
        {
            PrinterSettings = printerSettings;
        }

        public PrinterSettings PrinterSettings { get; set; }

        public PaperSize PaperSize { get; set; }

        public PageScaling PageScaling { get; set; }

        public bool AutoRotate { get; set; }
    }
}
