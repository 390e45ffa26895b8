/*
 * Opens a JPEG stream with the WPF imaging decoder and exposes the first frame's metadata as
 * read-only string, collection, date and number properties. The constructor does all the decoding
 * once and stores the resulting metadata object, which every property getter then reads on each
 * access. Classic properties pass values straight through from BitmapMetadata. IPTC and
 * creator-contact properties run XMP path queries and convert the result with ToString.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;

namespace CalreRen.JpegData
{
    public class XmpReader : IDisposable
    {
        private Stream ImageSource { get; set; }
        private JpegBitmapDecoder Decoder { get; set; }
        private BitmapSource Source { get; set; }
        /// <summary>
        /// Metadata of the first frame, set once by the constructor and shared by every public
        /// getter below.
        /// </summary>
        private BitmapMetadata Meta { get; set; }

        /// <summary>
        /// Loads an image stream in preparation for detailed metadata reading. Access image stream data by referencing the properties of
        /// this class.
        /// </summary>
        /// <param name="imageSource">JPEG image file converted to a stream</param>
        public XmpReader(Stream imageSource) 
        {
            // Rejects a zero-length stream before decoding; reading Length also requires a stream
            // that supports seeking.
            if (imageSource.Length == 0)
                throw new InvalidDataException("Image stream is empty.");

            ImageSource = imageSource;
            // PreservePixelFormat keeps the frame in its stored pixel format instead of converting
            // it.
            Decoder = new JpegBitmapDecoder(ImageSource, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
            // Only the first frame is used; a JPEG normally holds one, and every property reads
            // from this frame.
            Source = Decoder.Frames[0];
            // Metadata is typed as ImageMetadata, so it is cast to BitmapMetadata to reach the
            // named fields and GetQuery.
            Meta = (BitmapMetadata)Source.Metadata;
        }

        #region IDisposable Members
        /// <summary>
        /// Suppresses finalization of this instance.
        /// </summary>
        public void Dispose()
        {
            // Apart from suppressing finalization, this releases nothing; the stream passed to the
            // constructor is not closed here.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs only if Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~XmpReader()
        {
            Dispose();
        }

        #endregion

        #region Classic Metadata Values

        public string ApplicationName { get { return Meta.ApplicationName; } }
        public ReadOnlyCollection<string> Author { get { return Meta.Author; } }
        public string CameraManufacturer { get { return Meta.CameraManufacturer; } }
        public string CameraModel { get { return Meta.CameraModel; } }
        public string Comment { get { return Meta.Comment; } }
        public string Copyright { get { return Meta.Copyright; } }
        /// <summary>
        /// DateTaken is stored as a string; Convert parses it with the current culture, and a null
        /// string yields DateTime.MinValue.
        /// </summary>
        public DateTime DateTaken { get { return Convert.ToDateTime(Meta.DateTaken); } }
        public string Format { get { return Meta.Format; } }
        public ReadOnlyCollection<string> Keywords { get { return Meta.Keywords; } }
        public string Location { get { return Meta.Location; } }
        public int Rating { get { return Meta.Rating; } }
        public string Subject { get { return Meta.Subject; } }
        public string Title { get { return Meta.Title; } }

        #endregion

        #region IPTC

        /// <summary>
        /// Each IPTC getter runs its XMP query on every access and returns the found value's text
        /// through ToString.
        /// </summary>
        public string City { get { return Meta.GetQuery("/xmp/City").ToString();} }
        // State or Province
        public string State { get { return Meta.GetQuery("/xmp/State").ToString(); } }    
        public string Country { get { return Meta.GetQuery("/xmp/Country").ToString(); } }
        public string Category { get { return Meta.GetQuery("/xmp/Category").ToString(); } }
        public string AuthorsPosition { get { return Meta.GetQuery("/xmp/AuthorsPosition").ToString(); } }
        public string Credit { get { return Meta.GetQuery("/xmp/Credit").ToString(); } }
        public string Urgency { get { return Meta.GetQuery("/xmp/Urgency").ToString(); } }
        public string DateCreated { get { return Meta.GetQuery("/xmp/DateCreated").ToString(); } }
        public string Marked { get { return Meta.GetQuery("/xmp/Marked").ToString(); } }
        public string WebStatement { get { return Meta.GetQuery("/xmp/WebStatement").ToString(); } }
        public string ImageLocation { get { return Meta.GetQuery("/xmp/Location").ToString(); } }
        public string IntellectualGenre { get { return Meta.GetQuery("/xmp/IntellectualGenre").ToString(); } }
        /// <summary>
        /// The {ulong=0} segment selects the first element of an XMP array, so only the first
        /// creator is returned.
        /// </summary>
        public string Creator { get { return Meta.GetQuery("/xmp/creator/{ulong=0}").ToString(); } }
        /// <summary>
        /// x-default selects the default-language entry of the language-alternative rights value.
        /// </summary>
        public string Rights { get { return Meta.GetQuery("/xmp/rights/x-default").ToString(); } }
        public string Scene { get { return Meta.GetQuery("/xmp/Scene/{ulong=0}").ToString(); } }
        public string SubjectCode { get { return Meta.GetQuery("/xmp/SubjectCode/{ulong=0}").ToString(); } }

        #endregion

        #region CreatorContactInfoBlock

        /// <summary>
        /// These fields sit in the nested CreatorContactInfo structure, so each path goes through
        /// that element.
        /// </summary>
        public string CreatorAddress { get { return Meta.GetQuery("/xmp/CreatorContactInfo/CiAdrExtadr").ToString(); } }
        public string CreatorCity { get { return Meta.GetQuery("/xmp/CreatorContactInfo/CiAdrCity").ToString(); } }
        public string CreatorState { get { return Meta.GetQuery("/xmp/CreatorContactInfo/CiAdrRegion").ToString(); } }
        public string CreatorPostalCode { get { return Meta.GetQuery("/xmp/CreatorContactInfo/CiAdrPcode").ToString(); } }
        public string CreatorCountry { get { return Meta.GetQuery("/xmp/CreatorContactInfo/CiAdrCtry").ToString(); } }
        public string CreatorWorkPhone { get { return Meta.GetQuery("/xmp/CreatorContactInfo/CiTelWork").ToString(); } }
        public string CreatorWorkEmail { get { return Meta.GetQuery("/xmp/CreatorContactInfo/CiEmailWork").ToString(); } }
        public string CreatorWorkURL { get { return Meta.GetQuery("/xmp/CreatorContactInfo/CiUrlWork").ToString(); } }

        #endregion

    }
}
