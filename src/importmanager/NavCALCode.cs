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
			
			if (_rawCALcode == "")
			{
				return;
			}

			string word;
			string currentLine = "";
			string currentCOBOLline = "";
			string skippedStr = "";
			int BracketCounter = 0;
			bool shortcomment = false;
			bool newline = true;
			int linenum = 1;
			int pos = 0;
			int tabLen = 0;
			int cobolTabLen = 0;
			int spacesUsed = 0;
			bool inSingleQuote = false;
			
			do
			{
				word = GetNextWord(_rawCALcode, ref pos, " /(){}.;\r\n", ref skippedStr);
				_words.Add(new NavCALCodeWord(word, skippedStr, linenum));

				// Berechne Einrückung für neue Zeilen
				if (newline)
				{
                        for (int i = 0; i < skippedStr.Length && skippedStr[i] == ' '; i++)
                            cobolTabLen++;
					newline = false;
				}

				int onePos = skippedStr.IndexOf("\r\n");
				// Eine CALCode-Zeile zusammengesetzt
				if ((onePos != -1) || (pos>=_rawCALcode.Length))
				{
					// Tabulatorlänge berechnen
					tabLen = spacesUsed - cobolTabLen;
					if (tabLen < 0) tabLen = 0;

					if (onePos != -1) // Zeile beendet
					{
                        if ( (BracketCounter>0) || shortcomment )
                        {
							currentLine += skippedStr.Substring(0, onePos);
                            shortcomment = false;
                        }
						else
						{
							currentCOBOLline += skippedStr.Substring(0, onePos);
						}
                    }
					else // Noch nicht fertig
					{
						if ((BracketCounter > 0) || shortcomment)
						{
							currentLine += skippedStr + word;
						}
						else
						{
							currentCOBOLline += skippedStr + word;
						}
					}

					if(cobolTabLen>= currentCOBOLline.Length)
						currentCOBOLline = "";
					else
						currentCOBOLline = currentCOBOLline.Remove(0, cobolTabLen);


					_codeLines.Add(new NavCALCodeLine(currentCOBOLline, linenum, currentLine.Trim(), tabLen));
					
					if (onePos != -1)
					{
						// Nächste Zeile Solange, bis es einen Wagenrücklauf gibt
						currentLine = currentCOBOLline = "";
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
							// bei Zeilenumbruch im COBOL Code Comment beenden
							shortcomment = false;
						}
						
						do
						{
							linenum++;
							skippedStr = skippedStr.Remove(0, onePos + 2);
							onePos = skippedStr.IndexOf("\r\n");
						} while (onePos != -1);
						spacesUsed = 0;
						for (int i = 0; i < skippedStr.Length && skippedStr[i] == ' '; i++)
							spacesUsed++;
						
					}
					else // falls Text so endete, sonst Schleife unendlich
					{
						currentLine = currentCOBOLline = "";
						shortcomment = false;
						break;
					}
				}

				if (inSingleQuote == false)
				{
                    if ( ( BracketCounter == 0 ) && ( shortcomment == false ) )
					{
						int posBrakOpen = skippedStr.IndexOf("{");
                        int posLongCommStart = skippedStr.IndexOf("//");
						int posCommentBeg = -1;

						if ((posLongCommStart== -1))
						{
							posCommentBeg = posBrakOpen;
						}
                        else if ((posBrakOpen == -1) && (posLongCommStart != -1))
						{
							posCommentBeg = posLongCommStart;
						}
                        else if ((posBrakOpen != -1) && (posLongCommStart != -1))
						{
							posCommentBeg = Math.Min(posBrakOpen, posLongCommStart);
						}

						if (posCommentBeg != -1 )
						{
							if( posCommentBeg == posBrakOpen )
							{
                            BracketCounter++;
                            }
							else if (posCommentBeg == posLongCommStart)
							{
                            shortcomment = true;
							}
							
							currentCOBOLline += skippedStr.Substring(0, posCommentBeg);
							skippedStr = skippedStr.Remove(0, posCommentBeg);
							currentLine = currentLine + skippedStr + word;
						}
						else
						{
							currentCOBOLline = currentCOBOLline + skippedStr + word;
						}
					}
					else if( shortcomment == false )
					{
						int posBrakClose = skippedStr.IndexOf("}");
                        int posLongCommStart = skippedStr.IndexOf("//");
						int posCommentEnd = -1;
						
						if ( (posBrakClose != -1) && (posLongCommStart == -1) )
						{
							posCommentEnd = posBrakClose;
						}
                        else if ((posBrakClose == -1) && (posLongCommStart != -1))
						{
							posCommentEnd = posLongCommStart;
						}
                        else if ((posBrakClose != -1) && (posLongCommStart != -1))
						{
							posCommentEnd = Math.Min(posBrakClose, posLongCommStart);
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
                            if (posLongCommStart >= 0)
                            {
								shortcomment = true;
                            }
                            if ((posBrakClose >= 0) && (posLongCommStart >= 0))
                            {
                                currentLine = currentLine + skippedStr + word;
                            }
							else
							{
								currentLine += skippedStr.Substring(0, (posCommentEnd + posOffset));
								skippedStr = skippedStr.Remove(0, (posCommentEnd + posOffset));
								currentCOBOLline = currentCOBOLline + skippedStr + word;
							}
						}
						else 
						{
							currentLine = currentLine + skippedStr + word;
						}
					}
					else 
					{
						currentLine = currentLine + skippedStr + word;
					}
				}
				else
				{
					currentCOBOLline = currentCOBOLline + skippedStr + word;
				}

				// count Single Quotes
				if (shortcomment == false)
				{
					
						foreach (char aChar in word)
						{
						if (aChar == '\'')
						{
							inSingleQuote = !inSingleQuote;
						}
					}
				}

			} while (pos < _rawCALcode.Length);
			
			if (currentLine != "")
			{
				// Tabulatorlänge berechnen
				tabLen = spacesUsed - cobolTabLen;
				if (tabLen < 0) tabLen = 0;

				_codeLines.Add(new NavCALCodeLine(currentCOBOLline, linenum, currentLine.Trim(), tabLen));
			}
		}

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
