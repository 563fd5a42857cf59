/*
 * Splits a block of raw C/AL source into words and into numbered lines, separating each line's
 * code from its comment text. The constructor does the whole parse in one pass. GetNextWord
 * returns the next run of non-delimiter characters together with the delimiters skipped before it.
 * The loop routes that text into the current code line or comment, depending on brace depth, an
 * open // comment and an open single-quoted string. A line is emitted whenever the skipped text
 * holds a CRLF or the input ends.
 */
namespace Garrino.NavImportManager
{
    using System;
	using System.Collections;

	/// <summary>
	/// Zusammenfassung für NavCALCode.
	/// </summary>
	public class NavCALCode : NavObjectElement
	{
		private string _rawCALcode;
		private ArrayList _codeLines;
		private ArrayList _words;
		
		public string RawCode
		{
			get {return _rawCALcode;}
		}

		public ArrayList CodeLines
		{
			get {return _codeLines;}
		}

		public ArrayList Words
		{
			get {return _words;}
		}


		public NavCALCode(NavObject baseObject, string rawCode) : base(baseObject)
		{
            
			_rawCALcode = rawCode;
			_words = new ArrayList();
			_codeLines = new ArrayList();
			
			// Empty input leaves both lists empty.
			if (_rawCALcode == "")
			{
				return;
			}

			string word;
			string currentComment = "";
			string currentCodeLine = "";
			string skippedStr = "";
			// Nesting depth of {...} comments; while it is above zero, text goes to the comment
			// instead of the code line.
			int BracketCounter = 0;
			bool shortcomment = false;
			bool newline = true;
			int linenum = 1;
			int pos = 0;
			int tabLen = 0;
			// Leading spaces before the first word. It is computed once, because newline is never
			// set back to true, and that many characters are removed from the front of each code
			// line at emission.
			int baseTabLen = 0;
			int spacesUsed = 0;
			bool inSingleQuote = false;
			
			do
			{
				// '/', '{' and '}' are delimiters, so comment markers always land in skippedStr
				// and never inside a word, which is why every comment check searches skippedStr.
				word = GetNextWord(_rawCALcode, ref pos, " /(){}.;\r\n", ref skippedStr);
				_words.Add(new NavCALCodeWord(word, skippedStr, linenum));

				// Berechne Einrückung für neue Zeilen
				if (newline)
				{
                        for (int i = 0; i < skippedStr.Length && skippedStr[i] == ' '; i++)
                            baseTabLen++;
					newline = false;
				}

				int crlfPos = skippedStr.IndexOf("\r\n");
				// Eine CALCode-Zeile zusammengesetzt
				if ((crlfPos != -1) || (pos>=_rawCALcode.Length))
				{
					// Tabulatorlänge berechnen
					tabLen = spacesUsed - baseTabLen;
					if (tabLen < 0) tabLen = 0;

					if (crlfPos != -1) // Zeile beendet
					{
                        if ( (BracketCounter>0) || shortcomment )
                        {
							currentComment += skippedStr.Substring(0, crlfPos);
                            shortcomment = false;
                        }
						else
						{
							currentCodeLine += skippedStr.Substring(0, crlfPos);
						}
                    }
					else // Noch nicht fertig
					{
						if ((BracketCounter > 0) || shortcomment)
						{
							currentComment += skippedStr + word;
						}
						else
						{
							currentCodeLine += skippedStr + word;
						}
					}

					if(baseTabLen>= currentCodeLine.Length)
						currentCodeLine = "";
					else
						currentCodeLine = currentCodeLine.Remove(0, baseTabLen);


					_codeLines.Add(new NavCALCodeLine(currentCodeLine, linenum, currentComment.Trim(), tabLen));
					
					if (crlfPos != -1)
					{
						// Nächste Zeile Solange, bis es einen Wagenrücklauf gibt
						currentComment = currentCodeLine = "";
						// Brace depth is updated from the whole skipped run before it is cut back
						// to the text after the last line break.
						if (!shortcomment) 
						{
							for (int i = 0; i < skippedStr.Length; i++)
							{
								if (skippedStr[i] == '{')
									BracketCounter++;
								if (skippedStr[i] == '}')
									BracketCounter--;
							}
						}
						else 
						{
							// bei Zeilenumbruch im C/AL Code Comment beenden
							shortcomment = false;
						}
						
						// Each CRLF in the run advances linenum, so blank lines still count.
						// Afterwards skippedStr holds only the text after the last break, and its
						// leading spaces give the next line's indentation.
						do
						{
							linenum++;
							skippedStr = skippedStr.Remove(0, crlfPos + 2);
							crlfPos = skippedStr.IndexOf("\r\n");
						} while (crlfPos != -1);
						spacesUsed = 0;
						for (int i = 0; i < skippedStr.Length && skippedStr[i] == ' '; i++)
							spacesUsed++;
						
					}
					else // falls Text so endete, sonst Schleife unendlich
					{
						currentComment = currentCodeLine = "";
						shortcomment = false;
						break;
					}
				}

				if (inSingleQuote == false)
				{
                    // Outside comments, the earlier of '{' and '//' starts a comment. Text before
                    // it stays code, and the rest plus the word goes to the comment.
                    if ( ( BracketCounter == 0 ) && ( shortcomment == false ) )
					{
						int posBrakOpen = skippedStr.IndexOf("{");
                        int posShortCommStart = skippedStr.IndexOf("//");
						int posCommentBeg = -1;

						if ((posShortCommStart== -1))
						{
							posCommentBeg = posBrakOpen;
						}
                        else if ((posBrakOpen == -1) && (posShortCommStart != -1))
						{
							posCommentBeg = posShortCommStart;
						}
                        else if ((posBrakOpen != -1) && (posShortCommStart != -1))
						{
							posCommentBeg = Math.Min(posBrakOpen, posShortCommStart);
						}

						if (posCommentBeg != -1 )
						{
							if( posCommentBeg == posBrakOpen )
							{
                            BracketCounter++;
                            }
							else if (posCommentBeg == posShortCommStart)
							{
                            shortcomment = true;
							}
							
							currentCodeLine += skippedStr.Substring(0, posCommentBeg);
							skippedStr = skippedStr.Remove(0, posCommentBeg);
							currentComment = currentComment + skippedStr + word;
						}
						else
						{
							currentCodeLine = currentCodeLine + skippedStr + word;
						}
					}
					else if( shortcomment == false )
					{
						// Inside braces, a run with '}' but no '//' closes one level. The text
						// through the '}' goes to the comment, and the remainder plus the word
						// return to the code line. With both markers present, the whole run stays
						// comment.
						int posBrakClose = skippedStr.IndexOf("}");
                        int posShortCommStart = skippedStr.IndexOf("//");
						int posCommentEnd = -1;
						
						if ( (posBrakClose != -1) && (posShortCommStart == -1) )
						{
							posCommentEnd = posBrakClose;
						}
                        else if ((posBrakClose == -1) && (posShortCommStart != -1))
						{
							posCommentEnd = posShortCommStart;
						}
                        else if ((posBrakClose != -1) && (posShortCommStart != -1))
						{
							posCommentEnd = Math.Min(posBrakClose, posShortCommStart);
						}
					
						if (posCommentEnd != -1)
						{
							int posOffset = 1;
							if (posCommentEnd == posBrakClose)
							{
								BracketCounter--;
							}
							else
							{
								posOffset = 2;
							}
                            if (posShortCommStart >= 0)
                            {
								shortcomment = true;
                            }
                            if ((posBrakClose >= 0) && (posShortCommStart >= 0))
                            {
                                currentComment = currentComment + skippedStr + word;
                            }
							else
							{
								currentComment += skippedStr.Substring(0, (posCommentEnd + posOffset));
								skippedStr = skippedStr.Remove(0, (posCommentEnd + posOffset));
								currentCodeLine = currentCodeLine + skippedStr + word;
							}
						}
						else 
						{
							currentComment = currentComment + skippedStr + word;
						}
					}
					else 
					{
						currentComment = currentComment + skippedStr + word;
					}
				}
				else
				{
					// Inside a string literal everything is code, so braces or slashes in quotes
					// never open a comment.
					currentCodeLine = currentCodeLine + skippedStr + word;
				}

				// count Single Quotes
				if (shortcomment == false)
				{
					
						// Each quote flips the flag, so an escaped '' pair leaves it unchanged;
						// quotes inside a // comment are not counted.
						foreach (char aChar in word)
						{
						if (aChar == '\'')
						{
							inSingleQuote = !inSingleQuote;
						}
					}
				}

			} while (pos < _rawCALcode.Length);
			
			// Emits one more line only when text after the final line break was routed into a
			// comment.
			if (currentComment != "")
			{
				// Tabulatorlänge berechnen
				tabLen = spacesUsed - baseTabLen;
				if (tabLen < 0) tabLen = 0;

				_codeLines.Add(new NavCALCodeLine(currentCodeLine, linenum, currentComment.Trim(), tabLen));
			}
		}

		/// <summary>
		/// Returns the next run of non-delimiter characters from pos and reports the delimiters
		/// skipped before it. Example: at "  x;" it sets skippedstr to two spaces, returns "x" and
		/// leaves pos on ';'.
		/// </summary>
		private string GetNextWord(string textStr, ref int pos, string whitespaces, ref string skippedstr)
		{
			string retStr = "";
			skippedstr = "";

			while ((pos < textStr.Length) && (whitespaces.IndexOf(textStr[pos]) != -1))
			{
				skippedstr += textStr[pos];
				pos++;
			}

			while ((pos < textStr.Length) && (whitespaces.IndexOf(textStr[pos]) == -1))
			{
				retStr += textStr[pos];
				pos++;
			}

			return retStr ;
		}
	}
}
