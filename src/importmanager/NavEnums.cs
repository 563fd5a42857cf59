/*
 * Defines the enumerations that classify imported objects, controls, actions, elements, fields,
 * variables, property scopes and function kinds. GetActions and GetElements turn the ALL member
 * into an unfiltered select and otherwise compare the member's name with the stored type text,
 * while the import code stores NavObjScope and NavObjectFunctionType members as integers.
 */
using System;

namespace Garrino.NavImportManager
{
	//=================================================================
	public enum ActionType
	{
		/// <summary>
		/// ALL makes GetActions select every row; any other member is matched by its name against
		/// the imported type text, so renaming a member changes which rows match.
		/// </summary>
		ALL,
		ActionContainer,
		Action,
		Separator,
		ActionGroup,
		ENDDEF
	}

	//=================================================================
	public enum ElementSourceType
	{
		ALL,
		Text,
		Table,
		Field,
		ENDDEF
	}

	//=================================================================
	public enum ElementTagType
	{
		/// <summary>
		/// As with ActionType, ALL disables the tag type filter in GetElements, and other names are
		/// compared verbatim with the stored tagtype column.
		/// </summary>
		ALL,
		Element,
		Attribute,
		ENDDEF
	}

	//=================================================================
	public enum FormControlType
	{
		ALL,
		TabControl,
		TextBox,
		Label,
		CheckBox,
		PictureBox,
		TableBox,
		MatrixBox,
		CommandButton,
		MenuButton,
		OptionButton,
		Frame,
		Image,
		Shape,
		Indicator,
		SubForm,
		MenuItem,
		Container,
		Group,
		Field,
		Part,
		ENDDEF
	}

	//=================================================================
	public enum MenuSuiteItemType
	{
		ALL,
		NONE,
		Root,
		Menu,
		MenuGroup,
		MenuItem,
		ENDDEF
	}

	//=================================================================
	public enum NavObjScope
	{
		None,
		Fields,
		Controls,
		MenuControls,
		DataItems,
		Keys,
		RequestForm,
		Elements,
		Events,
		MenuNodes,
		SectionControls,
		RequestFormControls,
		ObjectProperties,
		GlobProperties,
		FieldProperties,
		ControlProperties,
		KeyProperties,
		DataItemProperties,
		SectionProperties,
		RequestFormProperties,
		ElementProperties,
		MenuNodeProperties,
		GlobalCode,
		TriggerCode,
		/// <summary>
		/// ImportEvents writes this member's integer value to the scope column and its name into
		/// the upper-cased key, for example XMLEVENTCODE::3::NAME.
		/// </summary>
		XMLEventCode,
		GlobalVars,
		LocalVars,
		TriggerVars,
		ParameterVars,
		ReturnVars,
		RequestPage,
		Actions,
		RequestPageProperties,
		RequestPageControls,
		ActionProperties
	}

	//=================================================================
	public enum NavObjectFunctionType
	{
		None,
		ALL,
		Trigger,
		Local,
		Global,
		Event,
		XMLEvent,
		Documentation
	}

	//=================================================================
	public enum NavObjectType
	{
		/// <summary>
		/// Each value is a distinct power of two, so every type occupies its own bit.
		/// </summary>
		None = 0,
		Table = 1,
		Form = 2,
		Dataport = 4,
		Report = 8,
		Codeunit = 16,
		XMLport = 32,
		MenuSuite = 64,
		Page = 128
	}

	//=================================================================
	public enum TableFieldType
	{
		ALL,
		Integer,
		Text,
		Code,
		Decimal,
		Option,
		Boolean,
		Date,
		Time,
		DateTime,
		Binary,
		BLOB,
		DateFormula,
		TableFilter,
		BigInteger,
		Duration,
		GUID,
		RecordID,
		ENDDEF
	}

	//=================================================================
	public enum VariableDataType
	{
		ALL,
		INVALID,
		File,
		TransactionType,
		OCX,
		Automation,
		InStream,
		OutStream,
		Variant,
		BigText,
		Dialog,
		Action,
		Codeunit,
		Form,
		Record,
		RecordRef,
		FieldRef,
		RecordID,
		KeyRef,
		Report,
		Dataport,
		XMLport,
		Boolean,
		Option,
		Integer,
		Decimal,
		BigInteger,
		Char,
		Text,
		Code,
		Date,
		Time,
		Duration,
		DateTime,
		Binary,
		DateFormula,
		GUID,
		TextConst,
		Page,
		ENDDEF
	}
}
