using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class WelcomeTests
    {
        [Fact]
        public void WelcomeScreenAsksForTheTermsBeforeProceedingToDeviceBinding()
        {
            AppHarness.FreshDevice(); // a new phone, whatever the tests before left on it
            var screen = AppHarness.Start();
            var welcome = screen.Render();
            Assert.Contains("terms and conditions prescribed by Riverside Cooperative", welcome);
            Assert.Contains("I accept the Terms and Conditions", welcome);
            Assert.Contains("Proceed", welcome);
            Assert.Contains("Exit", welcome);

            Assert.Contains("Please accept the Terms and Condition to Proceed", screen.Tap("Proceed"));
            screen.Answer("OK");

            screen.Toggle("termsnconditionCheck");
            Assert.Contains("== DeviceBindingScreen", screen.Tap("Proceed"));
        }
    }
}
