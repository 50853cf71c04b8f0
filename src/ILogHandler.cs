using DeploymentUtilityUtil;

namespace DeploymentUtilityUtil
{
    /// <summary>
    /// Receives each log message that a handler should record.
    /// </summary>
    public interface ILogHandler
    {
        void Log(LogMessage logMessage);
    }
}
