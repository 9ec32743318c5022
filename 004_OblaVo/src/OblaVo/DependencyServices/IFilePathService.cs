namespace OblaVo.DependencyServices
{
    public interface IFilePathService
    {
        string GetDownloadsFolderPath();
    }
}
