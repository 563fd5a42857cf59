/*
 * Form object: a control container whose type is set to Form.
 */
namespace Garrino.NavImportManager {
	public class NavForm : NavControlContainer {
		public NavForm(int _id,string _name) : base(_id, _name) {
			_Type = NavObjectType.Form;
		}
	}
}
