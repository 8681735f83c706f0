/*
 * Lists three outcomes: passed, failed, skipped.
 */
namespace PlayFab.UUnit
{
    public enum UUnitFinishState
    {
        PASSED,
        FAILED,
        SKIPPED
    }
}
