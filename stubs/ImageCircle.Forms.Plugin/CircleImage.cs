// Stand-in for ImageCircle.Forms.Plugin (not served here): CircleImage, an Image the phone crops to a circle.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image { }
}
