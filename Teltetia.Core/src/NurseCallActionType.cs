namespace Teltetia.Core
{
	/// <summary>Defines what type of action should be executed when a nurse call is received</summary>
	public enum NurseCallActionType
	{
		/// <summary>Send a page code </summary>
		Custom = 0,
		/// <summary>For backwards compatibility with version 1.5</summary>
		PageCode = 1
	}
}
