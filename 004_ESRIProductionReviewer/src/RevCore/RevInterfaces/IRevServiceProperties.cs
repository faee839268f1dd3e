namespace ESRI.Production.Reviewer.RevCore.RevInterfaces
{
	/// <summary>
	/// Summary description for IRevServiceProperties.
	/// </summary>
	public interface IRevServiceProperties
	{
		/// <summary>
		/// Path of the file the service writes notifications to.
		/// </summary>
		string ServiceNotificationFile{get;}
		string ServiceLogFolder{get;}
		string ServiceConfigFile{get;}
	}
}
