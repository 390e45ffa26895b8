using System.IO;

namespace CalreRen.JpegData
{
    /// <summary>
    ///   Provides convenient access to the metadata
    ///   in an IPTC tag
    /// </summary>
    public class IptcReader : ImageReader
    {
        #region constructors
        public IptcReader(Stream imageSource)
        : base(imageSource) { }
        #endregion

        #region properties
        /// <summary>   /// returns the City metadata  /// </summary>
        public override string City
        {
            // GetQuery returns null when the photo lacks this field, and the property then returns
            // null too. The same holds for every property here.
            get { return Meta.GetQuery("/app13/irb/8bimiptc/iptc/City")?.ToString(); }
        }

        /// <summary>   /// returns the State metadata  /// </summary>
        public override string State
        {
            // The backslash escapes the slash, so "Province/State" is read as one IPTC field name
            // rather than two path steps.
            get { return Meta.GetQuery("/app13/irb/8bimiptc/iptc/Province\\/State")?.ToString(); }
        }

        /// <summary>   /// returns the Country metadata  /// </summary>
        public override string Country
        {
            // The escaped slash keeps "Country/Primary Location Name" as a single field name in
            // the query path.
            get { return Meta.GetQuery("/app13/irb/8bimiptc/iptc/Country\\/Primary Location Name")?.ToString(); }
        }

        /// <summary>   /// returns the Category metadata  /// </summary>
        public override string Category
        {
            get { return Meta.GetQuery("/app13/irb/8bimiptc/iptc/Category")?.ToString(); }
        }

        /// <summary>   /// returns the Authors Position metadata  /// </summary>
        public override string AuthorsPosition
        {
            get { return Meta.GetQuery("/app13/irb/8bimiptc/iptc/By-line Title")?.ToString(); }
        }

        /// <summary>   /// returns the Credit metadata  /// </summary>
        public override string Credit
        {
            get { return Meta.GetQuery("/app13/irb/8bimiptc/iptc/Credit")?.ToString(); }
        }

        /// <summary>   /// returns the Urgency metadata  /// </summary>
        public override string Urgency
        {
            // Urgency comes back as text even though it holds a number, so callers must convert it
            // before comparing.
            get { return Meta.GetQuery("/app13/irb/8bimiptc/iptc/Urgency")?.ToString(); }
        }

        /// <summary>   /// returns the DateCreated metadata  /// </summary>
        public override string DateCreated
        {
            // The stored text is returned unchanged and is not parsed into a date, so callers must
            // handle its raw IPTC form.
            get { return Meta.GetQuery("/app13/irb/8bimiptc/iptc/Date Created")?.ToString(); }
        }

        /// <summary>   /// returns the ImageLocation metadata  /// </summary>
        public override string ImageLocation
        {
            get { return Meta.GetQuery("/app13/irb/8bimiptc/iptc/Sub-location")?.ToString(); }
        }

        /// <summary>   /// returns the Creator metadata  /// </summary>
        public override string Creator
        {
            get { return Meta.GetQuery("/app13/irb/8bimiptc/iptc/By-line")?.ToString(); }
        }

        /// <summary>   /// returns the CopyrightNotice metadata  /// </summary>
        public override string CopyrightNotice
        {
            get { return Meta.GetQuery("/app13/irb/8bimiptc/iptc/Copyright Notice")?.ToString(); }
        }
        #endregion
    }
}
