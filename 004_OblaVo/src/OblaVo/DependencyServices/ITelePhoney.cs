using OblaVo.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace OblaVo.DependencyServices
{
    public interface ITelePhoney
    {
        Task<List<DeviceInfo>> SimCollecInfo();
        bool CheckIsDual();
        string Get_SIM1();
        string Get_SIM2();
    }
}
