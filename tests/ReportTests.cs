/*
 * Checks UUnitTestReport's counts. AllTestsPassed is false when no test has started or a started
 * test is unfinished, and true once every started test passed or was skipped. The assembly
 * attribute runs the test classes one at a time, which the static game state and the Console
 * redirection in Play need.
 */
using PlayFab.UUnit;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ReportTests {

	[Fact]
	public void ReportCountsEachFinishStateAndPassesOnlyWhenAllStartedPassedOrSkipped () {
		var report = new UUnitTestReport ("suite");
		Assert.False (report.AllTestsPassed ());
		report.TestStarted ();
		report.TestStarted ();
		report.TestComplete ("a", UUnitFinishState.PASSED, 1, null, null);
		Assert.False (report.AllTestsPassed ());
		report.TestComplete ("b", UUnitFinishState.SKIPPED, 1, null, null);
		Assert.True (report.AllTestsPassed ());
		report.TestStarted ();
		// One failure out of three completed tests turns AllTestsPassed false, and its stack trace
		// is kept on the third result.
		report.TestComplete ("c", UUnitFinishState.FAILED, 1, "boom", "at c");
		Assert.Equal ((3, 1, 1, 1, 3), (report.InternalReport.tests, report.InternalReport.passed, report.InternalReport.failures, report.InternalReport.skipped, report.InternalReport.testResults.Count));
		Assert.False (report.AllTestsPassed ());
		Assert.Equal ("at c", report.InternalReport.testResults [2].stacktrace);
	}
}
