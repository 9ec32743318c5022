namespace PrineRo.ViewModels
{
    public class Common
    {
        // As the popups' page count: a crash goes back to the root, an error stays, an information goes back one page.
        public enum errorType
        {
            error = 0,
            information = 1,
            crash = 100
        }
    }
}
