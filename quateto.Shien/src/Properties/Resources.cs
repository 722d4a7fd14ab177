using System.Drawing;

namespace quateto.Shien.Properties
{
    /// <summary>
    /// The part's resources: the sample print shown beside the unit list of the individual print
    /// (a blank placeholder image, embedded as quateto.Shien.Images.SamplePrint.png).
    /// </summary>
    internal static class Resources
    {
        private static Bitmap samplePrint;

        internal static Bitmap SamplePrint
        {
            get
            {
                if (samplePrint == null)
                {
                    using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("quateto.Shien.Images.SamplePrint.png"))
                    {
                        samplePrint = new Bitmap(stream);
                    }
                }
                return samplePrint;
            }
        }
    }
}
