/*
 * Builds a report for one test class in the shape of xunit suite and case records. UUnitTestReport
 * owns a TestSuiteReport: its constructor records the class name and start time, and TestStarted
 * counts each test. TestComplete adds a TestCaseReport, raises one outcome counter and updates the
 * elapsed time. AllTestsPassed compares these counters. UUnitTestAttribute can only be placed on
 * methods.
 */
namespace PlayFab.UUnit
{
    public class UUnitTestReport
    {
        /// <summary>
        /// Only the reference is readonly; callers can still change the report's fields.
        /// </summary>
        public readonly TestSuiteReport InternalReport = new TestSuiteReport();

        public UUnitTestReport(string classname)
        {
            InternalReport.name = classname;
            // Marks the start time; the time field is always measured from this point.
            InternalReport.timestamp = System.DateTime.UtcNow;
        }

        public void TestStarted()
        {
            // A test that is started but never completed leaves tests above passed plus skipped,
            // so AllTestsPassed returns false.
            InternalReport.tests += 1;
        }

        public void TestComplete(string testName, UUnitFinishState finishState, long stopwatchMs, string message, string stacktrace)
        {
            var testReport = new TestCaseReport
            {
                message = message,
                classname = InternalReport.name,
                failureText = finishState.ToString(),
                finishState = finishState,
                name = testName,
                time = System.TimeSpan.FromMilliseconds(stopwatchMs),
                stacktrace = stacktrace,
            };
            // The list is created on the first result, so a report with no completed tests keeps
            // testResults null.
            if (InternalReport.testResults == null)
                InternalReport.testResults = new System.Collections.Generic.List<TestCaseReport>();
            InternalReport.testResults.Add(testReport);
            // Any finish state other than these three is added to the list but raises no counter.
            switch (finishState)
            {
                case UUnitFinishState.PASSED:
                    InternalReport.passed += 1;
                    break;
                case UUnitFinishState.FAILED:
                    InternalReport.failures += 1;
                    break;
                case UUnitFinishState.SKIPPED:
                    InternalReport.skipped += 1;
                    break;
            }
            // Elapsed time runs from construction to the latest completion, not a sum of the
            // per-test times.
            InternalReport.time = (System.DateTime.UtcNow - InternalReport.timestamp);
        }

        public bool AllTestsPassed()
        {
            // Example: 3 tests with 2 passed, 1 skipped and 0 failures returns true. A report with
            // zero tests returns false.
            return InternalReport.tests > 0 && InternalReport.tests == (InternalReport.passed + InternalReport.skipped) && InternalReport.failures == 0;
        }
    }

    public class TestSuiteReport
    {
        // Fields serialized as attributes
        public string name;
        public int tests;
        public int failures;
        public int errors;
        public int skipped;
        public System.TimeSpan time;
        public System.DateTime timestamp;

        // Elements serialized as subtags, or array items
        public System.Collections.Generic.List<TestCaseReport> testResults;
        public System.Collections.Generic.Dictionary<string, string> properties;

        // extra fields
        public int passed;
    }

    public class TestCaseReport
    {
        // Fields serialized as attributes
        public string classname;
        public string name;
        public System.TimeSpan time;

        // Elements serialized as subtags, or array items
        public string message;
        public string failureText;
        public UUnitFinishState finishState; // extra element, outside of xunit standard
        public string stacktrace;
    }


    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class UUnitTestAttribute : System.Attribute
    {
    }
}
