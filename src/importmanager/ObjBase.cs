/*
 * Holds the parsed parts of one object as nine tables in one DataSet: the constructor adds one
 * instance of each nested table type, each of those names itself and defines its columns, and the
 * accessors on ObjBase and on each table find tables and columns again by those same name strings.
 * No relations or foreign keys tie the tables together, so rows are linked only by matching values
 * such as scope/scopekey or dataitemno. The elements table is the only one with a primary key.
 */
using System;
using System.Data;

namespace Garrino.NavImportManager
{
  /// <summary>
  /// Typed DataSet holding the imported parts of one NAV object.
  /// </summary>
  public class ObjBase : DataSet
  {
    /// <summary>
    /// Each table's own constructor sets its TableName, and the accessors below look tables up by
    /// that string, so a table name and its accessor string must change together.
    /// </summary>
    public ObjBase()
    {
      DataSetName = "ObjBase";
      Tables.Add(new propertiesDataTable());
      Tables.Add(new functionsDataTable());
      Tables.Add(new variablesDataTable());
      Tables.Add(new fieldsDataTable());
      Tables.Add(new keysDataTable());
      Tables.Add(new controlsDataTable());
      Tables.Add(new actionsDataTable());
      Tables.Add(new elementsDataTable());
      Tables.Add(new dataitemDataTable());
    }

    /// <summary>
    /// Tables[name] returns null when no table has that name, and casting null to the table type
    /// gives null, so a renamed table shows up here as a null result rather than as an exception.
    /// </summary>
    public propertiesDataTable properties { get { return (propertiesDataTable)Tables["properties"]; } }
    public functionsDataTable functions { get { return (functionsDataTable)Tables["functions"]; } }
    public variablesDataTable variables { get { return (variablesDataTable)Tables["variables"]; } }
    public fieldsDataTable fields { get { return (fieldsDataTable)Tables["fields"]; } }
    public keysDataTable keys { get { return (keysDataTable)Tables["keys"]; } }
    public controlsDataTable controls { get { return (controlsDataTable)Tables["controls"]; } }
    public actionsDataTable actions { get { return (actionsDataTable)Tables["actions"]; } }
    public elementsDataTable elements { get { return (elementsDataTable)Tables["elements"]; } }
    public dataitemDataTable dataitem { get { return (dataitemDataTable)Tables["dataitem"]; } }

    /// <summary>
    /// Rows carry a scope int and scopekey string, the same pair of columns the functions and
    /// variables tables have, so rows of the three tables can be matched on those two values.
    /// </summary>
    public class propertiesDataTable : DataTable
    {
      public propertiesDataTable()
      {
        TableName = "properties";
        Columns.Add("scope", typeof(int));
        Columns.Add("scopekey", typeof(string));
        Columns.Add("name", typeof(string));
        Columns.Add("value", typeof(string));
        // No primary key or unique constraint is set, so the table accepts duplicate rows and
        // repeated names.
        Columns.Add("index", typeof(int));
      }
      /// <summary>
      /// Each column accessor looks its column up by name on every call and gives null once that
      /// name no longer matches a column added in the constructor.
      /// </summary>
      public DataColumn scopeColumn { get { return Columns["scope"]; } }
      public DataColumn scopekeyColumn { get { return Columns["scopekey"]; } }
      public DataColumn nameColumn { get { return Columns["name"]; } }
      public DataColumn valueColumn { get { return Columns["value"]; } }
      public DataColumn indexColumn { get { return Columns["index"]; } }
    }

    /// <summary>
    /// Here type is an int, while variables, fields, controls and actions store type as a string,
    /// so code that compares types across tables must convert.
    /// </summary>
    public class functionsDataTable : DataTable
    {
      public functionsDataTable()
      {
        TableName = "functions";
        Columns.Add("scope", typeof(int));
        Columns.Add("scopekey", typeof(string));
        Columns.Add("id", typeof(int));
        Columns.Add("type", typeof(int));
        Columns.Add("name", typeof(string));
        // The code column holds all of a function's text as one string value.
        Columns.Add("code", typeof(string));
        Columns.Add("emptylineflags", typeof(int));
      }
      public DataColumn scopeColumn { get { return Columns["scope"]; } }
      public DataColumn scopekeyColumn { get { return Columns["scopekey"]; } }
      public DataColumn idColumn { get { return Columns["id"]; } }
      public DataColumn typeColumn { get { return Columns["type"]; } }
      public DataColumn nameColumn { get { return Columns["name"]; } }
      public DataColumn codeColumn { get { return Columns["code"]; } }
      public DataColumn emptylineflagsColumn { get { return Columns["emptylineflags"]; } }
    }

    public class variablesDataTable : DataTable
    {
      public variablesDataTable()
      {
        TableName = "variables";
        Columns.Add("scope", typeof(int));
        Columns.Add("scopekey", typeof(string));
        Columns.Add("name", typeof(string));
        Columns.Add("id", typeof(int));
        Columns.Add("type", typeof(string));
      }
      public DataColumn scopeColumn { get { return Columns["scope"]; } }
      public DataColumn scopekeyColumn { get { return Columns["scopekey"]; } }
      public DataColumn nameColumn { get { return Columns["name"]; } }
      public DataColumn idColumn { get { return Columns["id"]; } }
      public DataColumn typeColumn { get { return Columns["type"]; } }
    }

    /// <summary>
    /// The id column has no uniqueness rule, so two rows with the same id are both kept.
    /// </summary>
    public class fieldsDataTable : DataTable
    {
      public fieldsDataTable()
      {
        TableName = "fields";
        Columns.Add("id", typeof(int));
        Columns.Add("enabled", typeof(bool));
        Columns.Add("name", typeof(string));
        Columns.Add("type", typeof(string));
      }
      public DataColumn idColumn { get { return Columns["id"]; } }
      public DataColumn enabledColumn { get { return Columns["enabled"]; } }
      public DataColumn nameColumn { get { return Columns["name"]; } }
      public DataColumn typeColumn { get { return Columns["type"]; } }
    }

    public class keysDataTable : DataTable
    {
      public keysDataTable()
      {
        TableName = "keys";
        Columns.Add("id", typeof(int));
        Columns.Add("enabled", typeof(bool));
        // keyfields holds a key's fields together in one string rather than one row per field.
        Columns.Add("keyfields", typeof(string));
      }
      public DataColumn idColumn { get { return Columns["id"]; } }
      public DataColumn enabledColumn { get { return Columns["enabled"]; } }
      public DataColumn keyfieldsColumn { get { return Columns["keyfields"]; } }
    }

    /// <summary>
    /// Position and size are stored as separate int columns x, y, width and height, so a control's
    /// rectangle is rebuilt from these four values.
    /// </summary>
    public class controlsDataTable : DataTable
    {
      public controlsDataTable()
      {
        TableName = "controls";
        Columns.Add("id", typeof(int));
        Columns.Add("type", typeof(string));
        Columns.Add("x", typeof(int));
        Columns.Add("y", typeof(int));
        Columns.Add("width", typeof(int));
        Columns.Add("height", typeof(int));
        Columns.Add("isrequestform", typeof(bool));
        Columns.Add("isrequestpage", typeof(bool));
        // dataitemno has the same name and type as the only column of the dataitem table, but
        // nothing declares a relation between them, so matching is by value only.
        Columns.Add("dataitemno", typeof(int));
        Columns.Add("sectionno", typeof(int));
        Columns.Add("indentation", typeof(int));
      }
      public DataColumn idColumn { get { return Columns["id"]; } }
      public DataColumn typeColumn { get { return Columns["type"]; } }
      public DataColumn xColumn { get { return Columns["x"]; } }
      public DataColumn yColumn { get { return Columns["y"]; } }
      public DataColumn widthColumn { get { return Columns["width"]; } }
      public DataColumn heightColumn { get { return Columns["height"]; } }
      public DataColumn isrequestformColumn { get { return Columns["isrequestform"]; } }
      public DataColumn isrequestpageColumn { get { return Columns["isrequestpage"]; } }
      public DataColumn dataitemnoColumn { get { return Columns["dataitemno"]; } }
      public DataColumn sectionnoColumn { get { return Columns["sectionno"]; } }
      public DataColumn indentationColumn { get { return Columns["indentation"]; } }
    }

    public class actionsDataTable : DataTable
    {
      public actionsDataTable()
      {
        TableName = "actions";
        Columns.Add("id", typeof(int));
        // indentation is an int, as in controls and elements, so rows of these tables can share
        // the same depth scale.
        Columns.Add("indentation", typeof(int));
        Columns.Add("type", typeof(string));
      }
      public DataColumn idColumn { get { return Columns["id"]; } }
      public DataColumn indentationColumn { get { return Columns["indentation"]; } }
      public DataColumn typeColumn { get { return Columns["type"]; } }
    }

    public class elementsDataTable : DataTable
    {
      public elementsDataTable()
      {
        TableName = "elements";
        Columns.Add("guid", typeof(string));
        Columns.Add("indentation", typeof(int));
        Columns.Add("tagname", typeof(string));
        Columns.Add("tagtype", typeof(string));
        Columns.Add("sourcetype", typeof(string));
        // Making guid the primary key makes it unique and non-null: adding a second row with an
        // existing guid throws a ConstraintException, and Rows.Find can look up an element by its
        // guid string.
        PrimaryKey = new DataColumn[] { Columns["guid"] };
      }
      public DataColumn guidColumn { get { return Columns["guid"]; } }
      public DataColumn indentationColumn { get { return Columns["indentation"]; } }
      public DataColumn tagnameColumn { get { return Columns["tagname"]; } }
      public DataColumn tagtypeColumn { get { return Columns["tagtype"]; } }
      public DataColumn sourcetypeColumn { get { return Columns["sourcetype"]; } }
    }

    /// <summary>
    /// A single int column; as with the other tables, no key or constraint is set.
    /// </summary>
    public class dataitemDataTable : DataTable
    {
      public dataitemDataTable()
      {
        TableName = "dataitem";
        Columns.Add("dataitemno", typeof(int));
      }
    }
  }
}
