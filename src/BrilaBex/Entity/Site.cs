/*
 * Serializable holders for a configuration value, a mail subject and body, and a help component
 * name, all derived from BaseBusinessObject.
 */
using System;

namespace Brilabex.Admin.Biz.Entity;

[Serializable]
public class Configuration : BaseBusinessObject
{
    public string ConfigValue { get; set; }
}

[Serializable]
public class MailMessages : BaseBusinessObject
{
    public string MailSubject { get; set; }
    public string MailMessage { get; set; }
}

/// <summary>Help text shown for a page component.</summary>
[Serializable]
public class help : BaseBusinessObject
{
    public string ComponentName { get; set; }
}
