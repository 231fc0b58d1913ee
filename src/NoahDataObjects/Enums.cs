using System;

namespace NoahDataObjects
{
    /// <summary>
    /// Summary of an action, sent with it to the client.
    /// </summary>
    [Serializable]
    public class FastView
    {
    }

    public enum LoginProvider
    {
    }

    public enum Noah4SystemCommandEnum
    {
    }

    public enum Noah4NotificationTypeEnum
    {
    }

    public enum Noah4DBBackupNotificationType
    {
    }

    public enum DatabaseType
    {
    }

    public enum PatientGroupType
    {
    }
}
