/*
 * Holds one word taken from imported code, the characters skipped alongside it and the number of
 * the line it came from; all three are set once in the constructor and only read afterwards.
 */
using System.Windows.Forms;


namespace Garrino.NavImportManager
{
    public class NavCALCodeWord
    {
        private string _word;
        private string _skippedchars;

        private int _lineno;

        public string Word
        {
            get { return _word; }
        }

        public string SkippedChars
        {
            get { return _skippedchars; }
        }

        public int LineNo
        {
            get { return _lineno; }
        }


        public NavCALCodeWord(string word, string skippedchars, int lineno)
        {
            _word = word;
            _skippedchars = skippedchars;
            _lineno = lineno;
        }
    }
}
