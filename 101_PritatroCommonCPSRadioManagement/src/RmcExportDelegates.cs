namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Set by the tool that hosts the management client (RmcExportInterface): it shows the
    /// progress of an export.
    /// </summary>
    public delegate void UpdateProgressToRmcDelegate(int curValue);

    /// <summary>
    /// Set by the tool that hosts the management client: it saves a codeplug (file content, radio,
    /// template) and answers the summary of what it saved.
    /// </summary>
    public delegate object SaveCodeplugToRmcDelegate(object[] parameters);
}
