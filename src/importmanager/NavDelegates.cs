namespace Garrino.NavImportManager
{
	//=================================================================
	public delegate void DOnObjectCount( object sender, int ActNo, ObjectCountInfo CountInfo, NavObjectType type, string name, int ID );

	//=================================================================
	public delegate void DOnObjectImportedHandler( object sender, NavObject currObject, int ImportObjectNo, ref bool doBreak );

	//=================================================================
	public delegate void DOnStillAwake( object sender, bool doStop );
}
