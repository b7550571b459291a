/*
 * Adds the ConditionPartLayout workspace name to the inherited workspace-name constants.
 */
namespace MamClient2.ConditionPart.Constants
{
    public class WorkspaceNames : Infrastructure.Interface.Constants.WorkspaceNames
    {
        public const string ConditionPartLayout = "ConditionPartLayout";
    }
}
