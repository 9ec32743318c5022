/*
 * Keeps one shared AppState, created by the static constructor and reached through Current, which
 * carries the login response; the private constructor stops other classes from making instances.
 */
using ElveTro.Models;

namespace OblaVo.State
{
    public class AppState
    {
        public static AppState Current { get; set; }
        public FSwitchLoginValidationsResponse LoginResponse { get; set; }

        static AppState()
        {
            Current = new AppState();
        }

        private AppState()
        {

        }
    }
}
