/*
 * Represents a report whose request form and request page are exposed as separate NavForm views,
 * each built on first access from a copy of the report's data with its request flag set, so its
 * queries see only that part's rows. GetDataItems makes one NavDataItem per dataitem row.
 */
using System.Data;
using System.Collections;

namespace Garrino.NavImportManager {
  public class NavReport : NavControlContainer {
    private NavForm _RequestForm;
    private NavForm _RequestPage;

    public NavForm RequestForm { get {
      return (getRequestForm());
    }}
    public NavForm RequestPage { get {
      return (getRequestPage());
    }}

    public NavReport(int _id, string _name) : base(_id,_name) {
      _Type = NavObjectType.Report;
    }

    private NavForm getRequestForm() {
      if (_RequestForm != null)
        return (_RequestForm);

      // The view keeps the report's id and name; it is created once and cached, so later calls
      // return the same object and its copied data.
      _RequestForm = new NavForm(_ID,_Name);
      // set requestform-flag
      _RequestForm._isRequestForm = true;

      // copy report-database
      _RequestForm.objBaseDS = (ObjBase)objBaseDS.Copy();

      return (_RequestForm);
    }

    private NavForm getRequestPage() {
      if (_RequestPage != null)
        return (_RequestPage);

      _RequestPage = new NavForm(_ID, _Name);
      // set requestpage-flag
      _RequestPage._isRequestPage = true;

      // copy report-database
      _RequestPage.objBaseDS = (ObjBase)objBaseDS.Copy();

      return (_RequestPage);
    }

    public ArrayList GetDataItems() {
      ArrayList dataitems = new ArrayList();
      foreach (DataRow dr in objBaseDS.dataitem.Rows) {
        int dataItemNo = (int)dr["dataitemno"];
        NavDataItem dataItem = new NavDataItem(this, dataItemNo);
        dataitems.Add(dataItem);
      }
      return (dataitems);
    }
  }
}
