/*
 * Plain classes that only hold public fields and have no methods. They carry command codes with
 * text, status and result strings, version numbers with a url, and a user name with a password.
 */
namespace DraleRix
{
    public class FPGAInfo
    {
        public int num;
        public bool IsNeedToGotoVersionPage;
    }

    #region prod

    public class SendData
    {
        public int cmd;
        public string data;
        public string clientId;
    }

    public class ResultData
    {
        public string info;
        public string status;
        public string result;
    }


    public class SendVersion
    {
        public int cmd;
        public int versionCode;
    }


    public class ResultVersion
    {
        public int version1;
        public int version2;
        public int version3;
        public string url;
    }

    #endregion

    public class UserEntity
    {
        /// <summary>
        /// Unlike the other classes' strings, which default to null, these start as empty strings
        /// until assigned.
        /// </summary>
        public string userName = "";
        public string password = "";
    }
}
