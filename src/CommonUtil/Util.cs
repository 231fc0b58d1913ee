using System.Globalization;

namespace PRIVEVEX.Noah.CommonUtil
{
    public static class Util
    {
        /// <summary>
        /// Login name of the service application of a module. It is never translated, so the same
        /// module always gets the same name.
        /// </summary>
        /// <param name="moduleID">moduleID</param>
        /// <returns>Login name</returns>
        public static string MakeServiceAppLoginName(int moduleID)
        {
            return "ServiceApp" + moduleID.ToString(CultureInfo.InvariantCulture);
        }
    }
}
