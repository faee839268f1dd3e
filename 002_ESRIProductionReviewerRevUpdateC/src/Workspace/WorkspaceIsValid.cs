/*
 * Validation states for a workspace: passed, not yet checked, failed.
 */
namespace ESRI.Production.Reviewer.RevUpdateCore.Workspace
{
	public enum WorkspaceIsValid { ValidateOK = 0, ValidateUnknown = 1, ValidateError = 2};
}
