// Stand-in for the commercial renderer O2S.Components.PDFRender4NET, which no registry serves.
// It checks that the file is a PDF and sends as many pages as the PDF has through
// System.Drawing.Printing.PrintDocument with the given printer settings and paper size, so a job
// reaches the real print system. It draws no PDF content: the pages arrive blank.
using System;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using O2S.Components.PDFRender4NET.Printing;

namespace O2S.Components.PDFRender4NET
{
    public class PDFFile : IDisposable
    {
        private readonly int _pageCount;

        private PDFFile(int pageCount)
        {
            _pageCount = pageCount;
        }

        public static PDFFile Open(string fileName)
        {
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(File.ReadAllBytes(fileName));
            if (!text.StartsWith("%PDF-"))
            {
                throw new InvalidDataException(fileName + " is not a PDF file");
            }
            return new PDFFile(Math.Max(1, Regex.Matches(text, @"/Type\s*/Page(?!s)").Count));
        }

        public void Print(PDFPrintSettings settings)
        {
            using (PrintDocument document = new PrintDocument())
            {
                document.PrinterSettings = settings.PrinterSettings;
                if (settings.PaperSize != null)
                {
                    document.DefaultPageSettings.PaperSize = settings.PaperSize;
                }
                int page = 0;
                document.PrintPage += (sender, e) => e.HasMorePages = ++page < _pageCount;
                document.Print();
            }
        }

        public void Dispose()
        {
        }
    }
}
