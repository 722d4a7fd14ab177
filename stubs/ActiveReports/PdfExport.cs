// Stand-in for GrapeCity ActiveReports' PDF export (a report renderer, not rebuilt): it writes a PDF with one blank
// page of each document page's size; the pages' content is not rendered.
using System.Collections.Generic;
using System.IO;
using System.Text;
using GrapeCity.ActiveReports.Document;

namespace GrapeCity.ActiveReports.Export.Pdf.Section
{
    public enum ImageQuality { Highest }
    public enum PdfVersion { Pdf16 = 6, Pdf17 = 7 }

    public class PdfExport
    {
        public ImageQuality ImageQuality { get; set; }
        public bool ConvertMetaToPng { get; set; }
        public int ImageResolution { get; set; }
        public PdfVersion Version { get; set; }

        public void Export(SectionDocument document, string filePath)
        {
            using (var stream = File.Create(filePath)) Export(document, stream);
        }

        /// <summary>
        /// ImageQuality, ConvertMetaToPng and ImageResolution are never read here, while
        /// ActiveReports applies them to the images it embeds; Version only sets the header, for
        /// example Pdf17 gives %PDF-1.7.
        /// </summary>
        public void Export(SectionDocument document, Stream stream)
        {
            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null };
            var kids = new StringBuilder();
            foreach (var page in document.Pages)
            {
                kids.Append(objects.Count + 1).Append(" 0 R ");
                objects.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] >>", page.Width * 72, page.Height * 72));
            }
            objects[1] = "<< /Type /Pages /Kids [" + kids + "] /Count " + document.Pages.Count + " >>";
            var ascii = Encoding.ASCII;
            var text = new StringBuilder("%PDF-1." + (int)Version + "\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(ascii.GetByteCount(text.ToString()));
                text.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = ascii.GetByteCount(text.ToString());
            text.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets) text.Append(offset.ToString("D10")).Append(" 00000 n \n");
            text.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            var bytes = ascii.GetBytes(text.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
