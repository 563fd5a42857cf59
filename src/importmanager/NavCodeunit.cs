/*
 * Represents a codeunit object by tagging the shared object base with the Codeunit type in its
 * constructor.
 */
namespace Garrino.NavImportManager
{
	//=================================================================
	public class NavCodeunit : NavObject
	{
		//=============================================================
		public NavCodeunit( int _id, string _name )
			: base( _id, _name )
		{
			_Type = NavObjectType.Codeunit;
		}
	}
}
