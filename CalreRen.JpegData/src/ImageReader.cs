using System.IO;
using System.Windows.Media.Imaging;

namespace CalreRen.JpegData
{
    /// <summary>
    ///   Base class of the readers that take their values from
    ///   the metadata of a JPEG image
    /// </summary>
    public abstract class ImageReader
    {
        #region constructors
        /// <summary>
        /// Decodes the image stream and keeps the metadata of its first frame.
        /// </summary>
        /// <param name="imageSource">JPEG image file converted to a stream</param>
        protected ImageReader(Stream imageSource)
        {
            var decoder = new JpegBitmapDecoder(imageSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
            Meta = (BitmapMetadata)decoder.Frames[0].Metadata;
        }
        #endregion

        #region properties
        /// <summary>
        /// The metadata of the image's first frame.
        /// </summary>
        protected BitmapMetadata Meta { get; private set; }

        // The IPTC fields that each reader returns as text
        public abstract string City { get; }
        public abstract string State { get; }
        public abstract string Country { get; }
        public abstract string Category { get; }
        public abstract string AuthorsPosition { get; }
        public abstract string Credit { get; }
        public abstract string Urgency { get; }
        public abstract string DateCreated { get; }
        public abstract string ImageLocation { get; }
        public abstract string Creator { get; }
        public abstract string CopyrightNotice { get; }
        #endregion
    }
}
