using System;

namespace PrineRo.Components
{
    // A terms check box whose text is a link: a tap on the text raises Tapped instead of toggling.
    public class FinCheckbox_DALLAVEX : FinCheckbox
    {
        public event EventHandler Tapped;

        protected override void OnTextTapped() => Tapped?.Invoke(this, EventArgs.Empty);
    }
}
