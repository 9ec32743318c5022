using System;

namespace OblaVo.Exceptions
{
    public class GeolocationException : Exception
    {
        public GeolocationException(string message) : base(message)
        {
        }
    }
}
