using System;
using System.IO;
using System.Globalization;
using Sh3Gen2.Foundation.Files;
using Sh3Gen2.Foundation.Types;

namespace Sh3Gen2.Database.Campaign.Reader
{
    /// <summary>
    /// Parser base class
    /// </summary>
    public class CParser
    {
        #region protected properties

        protected CBufferFile m_BufferFile;

        #endregion
        #region constructor

        public CParser(string Path)
        {
            m_BufferFile = new CBufferFile(Path);
        }

        #endregion
        #region protected methods

        /// <summary>
        /// Returns integer from String
        /// </summary>
        /// <param name="Line" type="System.String"></param>
        protected int parseInteger(string Line)
        {
            // The value is everything after the first '='. With no '=', IndexOf gives -1, so the
            // whole line is parsed. "Type=12" gives 12. Malformed text throws, and callers catch
            // it per unit.
            int start = Line.IndexOf("=", 0) + 1;
            return int.Parse(Line.Substring(start, Line.Length - start));
        }
        /// <summary>
        /// Returns double from String
        /// </summary>
        /// <param name="Line" type="System.String"></param>
        protected double parseDouble(string Line)
        {
            int start = Line.IndexOf("=", 0) + 1;
            // Invariant culture keeps '.' as the decimal separator on any machine locale, so
            // "Long=12.5" reads 12.5.
            return double.Parse(Line.Substring(start, Line.Length - start), CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Returns string from String
        /// </summary>
        /// <param name="Line" type="System.String"></param>
        protected string parseString(string Line)
        {
            int start = Line.IndexOf("=", 0) + 1;
            return Line.Substring(start, Line.Length - start);
        }

        /// <summary>
        /// Find Keyword inside string array buffer
        /// </summary>
        /// <param name="Buffer" type="string[]"></param>
        /// <param name="Position" type="int"></param>
        /// <param name="Keyword" type="string"></param>
        protected bool find(string[] Buffer, int Position, string Keyword)
        {
            string l = Buffer[Position];
            // This is a prefix match, and the line must be longer than the keyword, so a bare
            // "Class" line never matches. A Position past the buffer end throws.
            if (l.Length > Keyword.Length && l.Substring(0, Keyword.Length) == Keyword)
                return true;

            return false;
        }

        #endregion
    }
}
