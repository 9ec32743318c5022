using System.Threading.Tasks;

namespace OblaVo.DependencyServices
{
    public interface SendSmsInterface
    {
        Task<string> composeMmsMessage(string message);
    }
}
