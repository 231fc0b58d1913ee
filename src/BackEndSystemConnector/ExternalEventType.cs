namespace BackEndSystemConnector
{
    /// <summary>
    /// Kind of event reported to the back-end system, see ExternalEventRequest.
    /// </summary>
    public enum ExternalEventType
    {
    }
}
