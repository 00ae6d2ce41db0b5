namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// What to do about restarting after the log upload setting changed (LogSetting.RestartOption).
    /// </summary>
    public enum RestartOptions
    {
        None,
        DoNotRestart,
        AskMeNextTimeRestart
    }
}
