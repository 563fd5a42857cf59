/*
 * Parses the fields and keys blocks of a table definition into objBaseDS, and builds
 * NavTableField, NavKey and field trigger NavFunction objects back from those rows. Both import
 * loops read entries with GetNextWord and ReadUntil while counting braces in lvl, and hand any
 * trailing property block to ReadProperties, subtracting the closing braces in the word it
 * returns.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;

namespace Garrino.NavImportManager {
	public class NavTable : NavObject {

		public NavTable(int _id, string _name) : base(_id,_name) {
			_Type = NavObjectType.Table;
			_ID = _id;
			_Name = _name;
		}

		/// <summary>
		/// Each entry at level 2 is id;enabled;name;type, optionally followed by ';' and a property
		/// block stored under the field id as scope. The loop ends when lvl drops to 0 or below,
		/// and returns true in every path.
		/// </summary>
		protected override bool ImportTableFields(StreamReader sr) {
			string str;
			string nextword = "";
			char delim = '\0';
			int lvl=0;

			while (sr.Peek() >= 0) {
				str = GetNextWord(sr," \r\n",ref nextword);

				if (str == "{") lvl++;
				else if (str == "}") lvl--;

				if (lvl > 1) {
					int fieldno = 0;
					DataRow datarow = objBaseDS.fields.NewRow();

					// field number
					str = ReadUntil(sr,";",ref delim);
					datarow[objBaseDS.fields.idColumn] = str.Trim();
					fieldno = Convert.ToInt32(str);

					// field enabled/disabled
					str = ReadUntil(sr,";",ref delim);
					// An empty second column means the field is enabled; any text there marks it
					// disabled.
					datarow[objBaseDS.fields.enabledColumn] = (str.Trim() == "");

					// field name
					str = ReadUntil(sr,";",ref delim);
					String fieldname = str.Trim();
					// Bracketed names lose their first and last characters, so "[Unit Price]" is
					// stored as "Unit Price".
					if (fieldname.Length > 0 && (fieldname[0] == '[')) {
						datarow[objBaseDS.fields.nameColumn] = fieldname.Substring(1,fieldname.Length-2);
					}
					else {
						datarow[objBaseDS.fields.nameColumn] = fieldname;
					}

					// field type
					str = ReadUntil(sr,";}",ref delim);
					datarow[objBaseDS.fields.typeColumn] = str.Trim();

					// add data row
					objBaseDS.fields.Rows.Add(datarow);

					// properties section
					if (delim == ';') {
						nextword = ReadProperties(NavObjScope.FieldProperties,sr,objBaseDS.properties,1,datarow[objBaseDS.fields.idColumn].ToString(),fieldno,false);
						// Every '}' in the word ReadProperties returns closes one level, so "}}"
						// lowers lvl by 2 and, from level 2, ends the whole fields block.
						lvl -= CountChars(nextword,'}');
					} else {
						// The entry ended at the '}' that ReadUntil stopped on, which the brace
						// counter above never saw, so its level is closed here.
						lvl--;
					}
				}

				// section end reached
				if (lvl <= 0) break;
			}

			objBaseDS.fields.AcceptChanges();
			return true;
		}

		/// <summary>
		/// Keys have no number in the text, so they are numbered 1, 2, 3 in the order read; each
		/// entry is enabled;keyfields with optional properties scoped by that number.
		/// CODESection_found is only ever set to true here, so without a CODE keyword the caller's
		/// value stays as it was.
		/// </summary>
		protected override bool ImportKeys(StreamReader sr,ref bool CODESection_found) {
			string str;
			string nextword = "";
			char delim = '\0';
			int lvl;
			int keyno;

			lvl = 0;
			keyno = 1;

			while (sr.Peek() >= 0) {
				str = GetNextWord(sr," \r\n",ref nextword);

				if (str == "{") lvl++;
				else if (str == "}") lvl--;

				if (str == "CODE") {
					CODESection_found = true;
					break;
				}

				if (lvl > 1) {
					// init new key row
					DataRow datarow = objBaseDS.keys.NewRow();
					datarow[objBaseDS.keys.idColumn] = keyno;

					// key enabled/disabled
					str = ReadUntil(sr,";",ref delim);
					datarow[objBaseDS.keys.enabledColumn] = (str.Trim() == "");

					// key fields
					str = ReadUntil(sr,";}",ref delim);
					// The key field list is kept as one trimmed string and handed unchanged to
					// NavKey.SetKeyFieldString by GetKeys and GetKeyByID.
					datarow[objBaseDS.keys.keyfieldsColumn] = str.Trim();

					// add key row
					objBaseDS.keys.Rows.Add(datarow);

					// properties section
					if (delim == ';') {
						nextword = ReadProperties(NavObjScope.KeyProperties,sr,objBaseDS.properties,1,datarow[objBaseDS.keys.idColumn].ToString(),keyno,false);				
						lvl -= CountChars(nextword,'}');
					} else {
						lvl--;
					}

					keyno++;
				}

				// Unlike the fields loop, this one stops only when lvl is exactly 0.
				if (lvl == 0) break;
			}

			objBaseDS.keys.AcceptChanges();
			return true;
		}
		
		/// <summary>
		/// With TableFieldType.ALL every row is returned; otherwise the type column must equal the
		/// enum name as text.
		/// </summary>
		public ArrayList GetFields(TableFieldType typ) {
			ArrayList fields = new ArrayList();
			DataRow[] dbrows;
			if (typ != TableFieldType.ALL) {
				dbrows = objBaseDS.fields.Select(objBaseDS.fields.typeColumn.ToString() + " = '" + typ.ToString() + "'");
			} else {
				dbrows = objBaseDS.fields.Select();
			}
			foreach(DataRow dr in dbrows) {
				int l = 0;
				int id = (int)dr[objBaseDS.fields.idColumn];
				bool enabled = (bool)dr[objBaseDS.fields.enabledColumn];
				string name = (string) dr[objBaseDS.fields.nameColumn];
				// The resolver also reports a value through l, which NavTableField receives as its
				// last argument.
				TableFieldType fieldtype = TypeResolver.ImportedStringToTableFieldType((string)dr[objBaseDS.fields.typeColumn],ref l);
			    fields.Add(new NavTableField(this,id,enabled,name,fieldtype,l));
			}
			return (fields);
		}

		public NavTableField GetFieldByID(int Id) {
			DataRow[] dbrows = objBaseDS.fields.Select(objBaseDS.fields.idColumn.ToString() + " = " + Id.ToString());
			
			// Only a single match counts; no row or duplicate ids give null.
			if (dbrows.Length == 1) {
				int l = 0;
				int id = (int)dbrows[0][objBaseDS.fields.idColumn];
				bool enabled = (bool)dbrows[0][objBaseDS.fields.enabledColumn];
				string name = (string) dbrows[0][objBaseDS.fields.nameColumn];
				TableFieldType fieldtype = TypeResolver.ImportedStringToTableFieldType((string)dbrows[0][objBaseDS.fields.typeColumn],ref l);				
				return new NavTableField(this,id,enabled,name,fieldtype,l);
			}
			return (null);
		}

		public NavTableField GetFieldByName(string fieldName) {
			// Doubling single quotes keeps the name a valid literal in the Select filter, e.g.
			// "Customer's No." becomes "Customer''s No.", and brackets around the column name
			// allow spaces in it.
			fieldName = fieldName.Replace("'","''");
			DataRow[] dbrows = objBaseDS.fields.Select("[" + objBaseDS.fields.nameColumn + "] = '" + fieldName + "'");
			
			if (dbrows.Length == 1) {
				int l = 0;
				int id = (int)dbrows[0][objBaseDS.fields.idColumn];
				bool enabled = (bool)dbrows[0][objBaseDS.fields.enabledColumn];
				string name = (string) dbrows[0][objBaseDS.fields.nameColumn];
				TableFieldType typ = TypeResolver.ImportedStringToTableFieldType((string)dbrows[0][objBaseDS.fields.typeColumn],ref l);
				return new NavTableField(this,id,enabled,name,typ,l);
			}
			return (null);
		}

		public ArrayList GetKeys() {
			ArrayList keys = new ArrayList();
			int id;
			bool enabled;
			NavKey key;

			DataRow[] dbrows = objBaseDS.keys.Select();
			
			foreach(DataRow dr in dbrows) {
				id = (int)dr[objBaseDS.keys.idColumn];
				enabled = (bool)dr[objBaseDS.keys.enabledColumn];
				key = new NavKey(this,id,enabled);
				key.SetKeyFieldString((string)dr[objBaseDS.keys.keyfieldsColumn]);
				keys.Add(key);
			}
			return (keys);
		}
		
		public NavKey GetKeyByID(int KeyNo) {
			DataRow[] dbrows = objBaseDS.keys.Select(objBaseDS.keys.idColumn.ToString() + " = " + KeyNo.ToString());
			
			if (dbrows.Length == 1) {
				int id = (int)dbrows[0][objBaseDS.keys.idColumn];
				bool enabled = (bool)dbrows[0][objBaseDS.keys.enabledColumn];
				NavKey key = new NavKey(this,id,enabled);
				key.SetKeyFieldString((string)dbrows[0][objBaseDS.keys.keyfieldsColumn]);
				return (key);
			}
			return (null);
		}

		/// <summary>
		/// Collects functions whose scope key starts with "TRIGGERCODE::" and takes the field id
		/// from the next segment, so "TRIGGERCODE::5::..." gives field 5. Keys without a second
		/// "::" are skipped, and a nonzero empty-line flag becomes true.
		/// </summary>
		public ArrayList GetFieldTrigger() {
			ArrayList functions = new ArrayList();

			// create an expression which stands for all field triggers
			string tscope = NavObjScope.TriggerCode.ToString() + "::";
			string find = objBaseDS.functions.scopekeyColumn.ToString() + " LIKE '" + tscope.ToUpper() + "*'";

			DataRow[] dbrows = objBaseDS.functions.Select(find);
			
			foreach (DataRow dr in dbrows) {
				// get field id
				string skey = (string)dr[objBaseDS.functions.scopekeyColumn];
				string vstr = skey.Substring(tscope.Length);
				int pos = vstr.IndexOf("::");
				if (pos != -1) {
					string fieldIdStr = vstr.Substring(0,pos);
					int fieldId = Convert.ToInt32(fieldIdStr);
					String fname = (string)dr[objBaseDS.functions.nameColumn];
					int fid = (int)dr[objBaseDS.functions.idColumn]; 
					NavObjectFunctionType ftype = (NavObjectFunctionType)dr[objBaseDS.functions.typeColumn];
					int emptyflag = (int)dr[objBaseDS.functions.emptylineflagsColumn];
					functions.Add(new NavFunction(this,skey,fname,fid,ftype,0,fieldId,0,0,0,"",!(emptyflag==0)));
				}
			}

			return (functions);
		}
	}
}
