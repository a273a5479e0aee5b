/*
 * Builds a trace string: local time to the minute as yyyyMMddHHmm, directly followed by the
 * current user's UserId.
 */
using System;

using Id.Security.Base;

namespace CalreRex.Common.Tools.Common
{
    public class Utils
    {
        public static String GetTrace()
        {
            var now = DateTime.Now;

            UserLogin userLogin = LoginValidation.GetCurrentUser();

            return now.ToString("yyyyMMddHHmm") + userLogin.UserId;
        }
    }
}
