using ESRI.Production.Engine;

namespace ESRI.Production.Reviewer.RevCore
{
    /// <summary>
    /// Single point of access to the table GUI properties (templates) kept in a session's
    /// Reviewer admin tables.
    /// </summary>
    public sealed class RevManageTableGUIProperties
    {
        private static readonly RevManageTableGUIProperties msInstance = new RevManageTableGUIProperties();

        private RevManageTableGUIProperties()
        {
        }

        public static RevManageTableGUIProperties Instance
        {
            get { return msInstance; }
        }

        /// <summary>
        /// The properties stored under templateId in the session's admin table workspace. A
        /// template that is not found gives empty properties, whose ID is the new-template default.
        /// </summary>
        public RevTableProperties GetTableGUIProperties(IRevSession ipSession, int templateId)
        {
            IRevAdminTableManager mgr = new RevAdminTableManagerClass();
            return new RevTableProperties(mgr.GetTableGUIProperties(ipSession.ReviewerAdminTableWorkspace, templateId));
        }
    }
}
