namespace OblaVo.ViewModels
{
    // As the popups' page count.
    public enum PopupType
    {
        Otp = 0
    }
}
