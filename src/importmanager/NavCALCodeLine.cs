/*
 * Holds one source line of imported code with its line number, its comment text and its
 * indentation, all fixed at construction and exposed read-only.
 */
using System.Windows.Forms;


namespace Garrino.NavImportManager
{
    public class NavCALCodeLine
    {
        private string _line;
        private string _comment;

        private int _lineno;

        private int _indentation;


        public string SourceLine
        {
            get { return _line; }
        }

        public string Comment
        {
            get { return _comment; }
        }

        public int LineNo
        {
            get { return _lineno; }
        }

        public int Indentation
        {
            get { return _indentation; }
        }


        /// <summary>
        /// Arguments are stored unchanged; the parameter order line, number, comment, indent
        /// differs from the field order, so positional callers must follow this list.
        /// </summary>
        public NavCALCodeLine(string line, int lineno, string comment, int indent)
        {
            _line = line;
            _lineno = lineno;
            _comment = comment;
            _indentation = indent;
        }

    }
}
