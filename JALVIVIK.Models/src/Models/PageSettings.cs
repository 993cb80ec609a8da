/*
 * Keeps a page's print layout choices (margins, paper size, orientation, scale, header and body
 * fonts, alternate row colour, paddings, a line clamp and a name column width) as a mutable object
 * whose properties each read and write one private field, with no checks or side effects.
 */
namespace JALVIVIK.Models.Models
{
    /// <summary>
    /// Print layout settings stored with their Id as the record key.
    /// </summary>
    public class PageSettings
    {
        private int _id;

        private Margins _margins;

        private PaperSize _paperSize;

        /// <summary>
        /// Starts false, so a new instance is not landscape until this is set.
        /// </summary>
        private bool _landscape;

        private float _scale;

        private CFont _fontHeader;
        private CFont _fontBody;
        private CColor _alternateRowColor;

        /// <summary>
        /// Both counts start at 0 and are stored as given; no setter here rejects negative or zero
        /// values.
        /// </summary>
        private int _clampLines;
        private int _widthColumnName;

        private Paddings _paddings;

        /// <summary>
        /// Every reference member starts as null and the Scale starts at 0 until set.
        /// </summary>
        public PageSettings()
        {
        }

        /// <summary>
        /// The LiteDB BsonId attribute maps this property to the document's _id, so settings saved
        /// with the same Id refer to the same record.
        /// </summary>
        [LiteDB.BsonIdAttribute]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Margins Margins
        {
            get { return _margins; }
            set { _margins = value; }
        }

        public PaperSize PaperSize
        {
            get { return _paperSize; }
            set { _paperSize = value; }
        }

        public bool Landscape
        {
            get { return _landscape; }
            set { _landscape = value; }
        }

        public float Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }

        public CFont FontHeader
        {
            get { return _fontHeader; }
            set { _fontHeader = value; }
        }

        public CFont FontBody
        {
            get { return _fontBody; }
            set { _fontBody = value; }
            
        }

        public CColor AlternateRowColor
        {
            get { return _alternateRowColor; }
            set { _alternateRowColor = value; }
        }

        public Paddings Paddings
        {
            // The expression-bodied accessors behave the same as the block-bodied ones above; each
            // just forwards to its field.
            get => _paddings;
            set => _paddings = value;
        }

        public int ClampLines
        {
            get => _clampLines;
            set => _clampLines = value;
        }

        public int WidthColumnName
        {
            get => _widthColumnName;
            set => _widthColumnName = value;
        }
    }
}
