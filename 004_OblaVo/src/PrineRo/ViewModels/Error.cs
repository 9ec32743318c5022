namespace PrineRo.ViewModels
{
    // FResponse.Error.Code values.
    public enum Error
    {
        NoError = 0
    }
}
