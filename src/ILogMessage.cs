/*
 * Defines the logging vocabulary: export formats, severities, deployment phases, and the read-only
 * shape of a timestamped, coded message tied to a phase and a deployment version.
 */
using DeploymentUtilityUtil.InterProcessCommunication;
using System;

namespace DeploymentUtilityUtil
{
    public enum ExportLogFormat
    {
        Default,
        XML,
        Text
    }

    /// <summary>
    /// Members are declared from least to most severe, so their ordinal values rise with severity.
    /// </summary>
    public enum LoggingSeverity
    {
        Trace,
        Debug,
        Process,
        Info,
        Warn,
        Error,
        Fatal
    }

    public enum DeploymentPhase
    {
        Edit,
        Setup,
        Analysis,
        Build,
        Installer,
        Cleanup
    }

    public interface ILogMessage
    {
        DateTime Time { get; }
        LoggingSeverity Severity { get; }
        int Code { get; }
        string Message { get; }
        string Context { get; }
        DeploymentPhase Phase { get; }
        string DeploymentVersion { get; }
    }
}
