/*
 * Clicks the hosted add-in's Resources menu items, and calls About, Send logs and Get updates on a
 * CompareIntegrator built directly. The tests check only the texts that TestHost records in Asked,
 * since no message is shown. Each test runs TestEnvironment.Reset and then TestHost.Start, which
 * clears Asked and installs the answering hooks. The add-in and its window are created once and
 * reused by later tests. Dispose removes the hooks and the add-in's process-wide state again.
 */
using System;
using System.IO;
using System.Linq;
using SelsaRen.Activation;
using SelsaRen.Compare.Classes;
using SelsaRen.Compare.Integration;
using Xunit;

namespace SelsaRen.Compare.Tests.Addins
{
    /// <summary>
    /// The add-in's Resources menu: the maker's pages, activation (always refused), and
    /// About / Send logs / Get updates behind the licence check (CompareIntegrator built directly).
    /// </summary>
    public class ResourcesMenuTests : IDisposable
    {
        public ResourcesMenuTests()
        {
            TestEnvironment.Reset();
            // Start clears Asked, so the indexes used below count from this test's first message.
            TestHost.Start();
        }

        public void Dispose()
        {
            TestHost.Stop();
        }

        [Fact]
        public void PageLinks_EachSaysWhichPageItWouldOpen()
        {
            foreach (string item in new[] { "Help", "Support center", "Product page", "Contact us" })
            {
                TestHost.MenuItem(item).PerformClick();
            }

            // Four distinct texts show that each click produced its own message rather than one
            // repeated text.
            Assert.Equal(4, TestHost.Asked.Distinct().Count());
            Assert.All(TestHost.Asked, message => Assert.Contains("would open here", message));
            // Asked indexes follow the click order of the array above.
            Assert.Contains("help", TestHost.Asked[0]);
            Assert.Contains("Support center", TestHost.Asked[1]);
            Assert.Contains("product page", TestHost.Asked[2]);
            Assert.Contains("Contact us", TestHost.Asked[3]);
        }

        [Fact]
        public void Activate_IsRefused()
        {
            TestHost.MenuItem("Activate").PerformClick();

            Assert.Contains("could not be activated", TestHost.Asked.Single());
            Assert.False(ActivationManager.Instance().IsActivated);
        }

        [Fact]
        public void AboutSendLogsAndGetUpdates_BehindTheCheck_SayWhatTheyWouldDo()
        {
            var integrator = new CompareIntegrator(TestHost.Window);
            // The line is logged before SendLogs, so the log file read below must contain it.
            CompareLogger.Instance.Info("A line for the maker");

            integrator.About();
            integrator.SendLogs();
            integrator.CheckForUpdates();

            // Asked[0], [1] and [2] come from About, SendLogs and CheckForUpdates, in call order.
            Assert.Contains("SelsaRen Compare", TestHost.Asked[0]);
            Assert.Contains(TestHost.Addin.ProductVersion.ToString(), TestHost.Asked[0]);
            Assert.Contains(CompareLogger.Instance.LogFilePath, TestHost.Asked[1]);
            Assert.Contains("A line for the maker", File.ReadAllText(CompareLogger.Instance.LogFilePath));
            Assert.Contains("No update server", TestHost.Asked[2]);
        }
    }
}
