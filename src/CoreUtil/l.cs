namespace log4net
{
    /// <summary>
    /// The project's logger, called as log4net.l.log. The host program configures log4net.
    /// </summary>
    public static class l
    {
        public static readonly ILog log = LogManager.GetLogger(typeof(l));
    }
}
